// Stand-in for UnityEngine.RuntimePlatform (the Unity engine cannot be had here).
namespace UnityEngine {
	public enum RuntimePlatform {
		Android,
		IPhonePlayer
	}
}

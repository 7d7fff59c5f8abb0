// Stand-in for UnityEngine.Time (the Unity engine cannot be had here): Host sets deltaTime for
// each frame it runs.
namespace UnityEngine {
	public static class Time {

		public static float deltaTime { get; internal set; }
	}
}

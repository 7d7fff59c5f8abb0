// Stand-in for UnityEngine.AndroidJavaClass (no Android device can be had here).
namespace UnityEngine {
	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass(string className) : base(className) {
		}
	}
}

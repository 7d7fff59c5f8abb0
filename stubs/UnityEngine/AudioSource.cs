// Stand-in for UnityEngine.AudioSource (the Unity engine cannot be had here): playing writes a line.
namespace UnityEngine {
	public class AudioSource : Component {

		public void Play() {
			Debug.Log("sound: " + gameObject.name);
		}
	}
}

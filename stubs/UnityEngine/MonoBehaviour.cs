// Stand-in for UnityEngine.MonoBehaviour (the Unity engine cannot be had here): Awake, Start and
// Update are found by name and called by Host; coroutines run through Host too.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Component {

		public void StartCoroutine(IEnumerator routine) {
			Host.StartCoroutine(this, routine);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}
}

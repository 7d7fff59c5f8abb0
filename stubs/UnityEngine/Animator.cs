// Stand-in for UnityEngine.Animator (the Unity engine cannot be had here): it records what it is
// told to play; the clips' end events are called by the host.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Component {

		private List<string> played = new List<string>();

		public IList<string> Played {
			get { return played; }
		}

		public void Play(string stateName) {
			played.Add(stateName);
		}

		public void Play(int stateNameHash, int layer, float normalizedTime) {
			played.Add("state " + stateNameHash + " of layer " + layer + " at " + normalizedTime);
		}

		public void SetTrigger(string name) {
			played.Add(name);
		}
	}
}

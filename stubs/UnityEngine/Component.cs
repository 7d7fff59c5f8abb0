// Stand-in for UnityEngine.Component (the Unity engine cannot be had here).
namespace UnityEngine {
	public class Component : Object {

		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}
}

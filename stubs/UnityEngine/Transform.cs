// Stand-in for UnityEngine.Transform (the Unity engine cannot be had here): a child's position is
// its parent's plus its localPosition; rotation and scale are kept, not applied.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public Transform parent { get; private set; }

		public Vector3 position {
			get { return null == parent ? localPosition : parent.position + localPosition; }
			set { localPosition = null == parent ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true) {
			Vector3 world = position;
			Link(newParent);
			if (worldPositionStays) {
				position = world;
			}
			Host.Awaken(gameObject);
			Host.StopInactiveCoroutines();
		}

		internal void Link(Transform newParent) {
			if (null != parent) {
				parent.children.Remove(this);
			}
			parent = newParent;
			if (null != parent) {
				parent.children.Add(this);
			}
		}

		public void Rotate(Vector3 axis, float angle) {
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}
	}
}

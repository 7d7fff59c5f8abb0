// Stand-in for UnityEngine.GameObject (the Unity engine cannot be had here): components, tags,
// the active flag and the scene's list of objects.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject : Object {

		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public string tag { get; set; }
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		/// <summary>
		/// With no name given, this stub uses "GameObject", where Unity names the object "New Game
		/// Object".
		/// </summary>
		public GameObject(string name = "GameObject") {
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (null == transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value) {
				return;
			}
			activeSelf = value;
			if (value) {
				Host.Awaken(this);
			} else {
				Host.StopInactiveCoroutines();
			}
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.Awaken(this);
			return c;
		}

		/// <summary>
		/// Any tag with no active match gives null here, unlike Unity, which throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in all) {
				if (go.tag == tag && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		internal GameObject CloneTree(Dictionary<object, object> map) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components) {
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.CloneTree(map).transform.Link(copy.transform);
			}
			return copy;
		}
	}
}

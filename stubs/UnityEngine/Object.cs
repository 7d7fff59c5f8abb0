// Stand-in for UnityEngine.Object (the Unity engine cannot be had here): a name, and Instantiate,
// which clones a GameObject with its children and components.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {

		public string name { get; set; }

		/// <summary>
		/// Public fields are copied as Unity copies serialized ones; a reference to a part of the
		/// original points into the clone. Awake runs when the clone is active.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = source.CloneTree(map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
						object value = field.GetValue(pair.Key);
						if (null != value && map.TryGetValue(value, out object mapped)) {
							value = mapped;
						}
						field.SetValue(pair.Value, value);
					}
				}
			}
			Host.Awaken(clone);
			return (T)map[original];
		}
	}
}

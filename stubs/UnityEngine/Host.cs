// Stand-in for the Unity engine's player loop (the engine cannot be had here): the host program
// (example/, tests) runs frames, resets the scene for tests and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {

		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
		}

		private static List<Routine> routines = new List<Routine>();
		private static List<Action> nextFrame = new List<Action>();
		internal static HashSet<string> installedApps = new HashSet<string>();

		/// <summary>
		/// One frame: Start for components not started yet, Update for all, then the coroutines,
		/// then what the services put off to this frame.
		/// </summary>
		public static void RunFrame(float deltaTime) {
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> live;
			bool isStarting;
			do {
				// What a Start creates starts in the same frame.
				isStarting = false;
				live = FindComponents<MonoBehaviour>();
				foreach (MonoBehaviour mb in live) {
					if (!mb.started && mb.gameObject.activeInHierarchy) {
						mb.started = true;
						isStarting = true;
						Call(mb, "Start");
					}
				}
			} while (isStarting);
			foreach (MonoBehaviour mb in live) {
				if (mb.started && mb.gameObject.activeInHierarchy) {
					Call(mb, "Update");
				}
			}
			foreach (Routine r in routines.ToArray()) {
				if (routines.Contains(r) && !r.body.MoveNext()) {
					routines.Remove(r);
				}
			}
			List<Action> due = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action a in due) {
				a();
			}
		}

		public static List<T> FindComponents<T>() where T : class {
			List<T> found = new List<T>();
			foreach (GameObject go in GameObject.all.ToArray()) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is T t) {
							found.Add(t);
						}
					}
				}
			}
			return found;
		}

		/// <summary>
		/// An app on the Android device beside this one, as a test installs it.
		/// </summary>
		public static void InstallApp(string bundleId) {
			installedApps.Add(bundleId);
		}

		/// <summary>
		/// Drops the scene and all engine state; PlayerPrefs are read again from their file.
		/// </summary>
		public static void Reset() {
			GameObject.all.Clear();
			routines.Clear();
			nextFrame.Clear();
			installedApps.Clear();
			Time.deltaTime = 0f;
			PlayerPrefs.Reload();
			GoogleMobileAds.AdScreen.visible.Clear();
			Purchasing.UnityPurchasing.TakesPaymentInTest = false;
		}

		/// <summary>
		/// As the engine does when the app quits, PlayerPrefs are written to their file.
		/// </summary>
		public static void Quit() {
			PlayerPrefs.Save();
		}

		internal static void NextFrame(Action action) {
			nextFrame.Add(action);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			if (body.MoveNext()) {
				routines.Add(new Routine { owner = owner, body = body });
			}
		}

		internal static void StopInactiveCoroutines() {
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>
		/// Awake of each component of an active object, and of its children, that has not run it.
		/// </summary>
		internal static void Awaken(GameObject go) {
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				if (!c.awoken) {
					c.awoken = true;
					Call(c, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Awaken(child.gameObject);
			}
		}

		private static void Call(Component c, string method) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (null != m) {
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}

// Stand-in for UnityEngine.Application (the Unity engine cannot be had here): the data folder comes
// from the PERSISTENT_DATA_PATH setting, the bundle identifier and the platform (Android unless the
// host says otherwise) are set by the host, and the device is always online.
using System;
using System.IO;

namespace UnityEngine {
	public static class Application {

		public static string bundleIdentifier { get; set; } = "";

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		public static string persistentDataPath {
			get {
				return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), bundleIdentifier);
			}
		}

		public static NetworkReachability internetReachability {
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL: " + url);
		}
	}
}

// Stand-in for UnityEngine.AndroidJavaObject (no Android device can be had here): a device whose
// installed apps are this app's bundleIdentifier and those that Host.InstallApp adds; no Java
// reference is held, so Dispose has nothing to release.
using System;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {

		private string className;

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public T GetStatic<T>(string fieldName) {
			if ("currentActivity" == fieldName) {
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			}
			if ("GET_ACTIVITIES" == fieldName) {
				return (T)(object)1;
			}
			throw new AndroidJavaException("java.lang.NoSuchFieldError: " + className + "." + fieldName);
		}

		public T Call<T>(string methodName, params object[] args) {
			if ("getPackageManager" == methodName) {
				return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			}
			if ("getPackageInfo" == methodName) {
				string package = (string)args[0];
				if (package == Application.bundleIdentifier || Host.installedApps.Contains(package)) {
					return (T)(object)new AndroidJavaObject("android.content.pm.PackageInfo");
				}
				throw new AndroidJavaException("android.content.pm.PackageManager$NameNotFoundException: " + package);
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + methodName);
		}

		public void Dispose() {
		}
	}
}

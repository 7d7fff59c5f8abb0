// Stand-in for UnityEngine.AndroidJavaException (no Android device can be had here).
using System;

namespace UnityEngine {
	public class AndroidJavaException : Exception {

		public AndroidJavaException(string message) : base(message) {
		}
	}
}

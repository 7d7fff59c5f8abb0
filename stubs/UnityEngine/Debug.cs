// Stand-in for UnityEngine.Debug (the Unity engine cannot be had here): the log is standard output.
using System;

namespace UnityEngine {
	public static class Debug {

		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}

// Stand-in for UnityEngine.Social (the Unity engine cannot be had here): calls go to the active
// platform that a sign-in service activates.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Social {

		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}
	}
}

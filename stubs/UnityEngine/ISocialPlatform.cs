// Stand-in for UnityEngine.SocialPlatforms.ISocialPlatform (the Unity engine cannot be had here).
using System;

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {

		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);
	}
}

// Stand-in for UnityEngine.SocialPlatforms.ILocalUser (the Unity engine cannot be had here).
using System;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {

		void Authenticate(Action<bool> callback);
	}
}

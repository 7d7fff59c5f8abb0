using UnityEngine;
using SimpleJSON;

/// <summary>
/// Keeps the rewarded-video part of the remote ads settings.
/// </summary>
public class RewardedVideoAdsController : MonoBehaviour {

	private const string REWARDED_VIDEO_PREFS = "REWARDED_VIDEO_PREFS";

	public void SetRewardedVideoPrefs(JSONNode node) {
		PlayerPrefs.SetString(REWARDED_VIDEO_PREFS, node.ToString());
	}
}

// Stand-in for the device screen that the Google Mobile Ads service draws on (the service cannot
// be had here): the ad units on screen now, each shown and hidden with a log line.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds {
	public static class AdScreen {

		internal static List<string> visible = new List<string>();

		public static IList<string> Visible {
			get { return visible; }
		}

		internal static void Show(string unit) {
			if (!visible.Contains(unit)) {
				visible.Add(unit);
				Debug.Log("ad on screen: " + unit);
			}
		}

		internal static void Hide(string unit) {
			if (visible.Remove(unit)) {
				Debug.Log("ad off screen: " + unit);
			}
		}
	}
}

// Stand-in for GoogleMobileAds.Api.InterstitialAd (the ads service cannot be had here): LoadAd
// loads it at once; a shown ad is closed one frame later, as by the user's close tap.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class InterstitialAd {

		private string unit;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string unit) {
			this.unit = unit;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (!loaded) {
				return;
			}
			loaded = false;
			AdScreen.Show(unit);
			Host.NextFrame(() => {
				if (AdScreen.visible.Contains(unit)) {
					AdScreen.Hide(unit);
					OnAdClosed?.Invoke(this, EventArgs.Empty);
				}
			});
		}

		public void Destroy() {
			loaded = false;
			AdScreen.Hide(unit);
		}
	}
}

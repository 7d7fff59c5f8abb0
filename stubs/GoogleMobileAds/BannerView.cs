// Stand-in for GoogleMobileAds.Api.BannerView (the ads service cannot be had here): a loaded
// banner is on screen until hidden.
namespace GoogleMobileAds.Api {
	public class BannerView {

		private string unit;

		public BannerView(string unit, AdSize size, AdPosition position) {
			this.unit = unit;
		}

		public void LoadAd(AdRequest request) {
			Show();
		}

		public void Show() {
			AdScreen.Show(unit);
		}

		public void Hide() {
			AdScreen.Hide(unit);
		}
	}
}

// Stand-in for GoogleMobileAds.Api.AdPosition (the ads service cannot be had here).
namespace GoogleMobileAds.Api {
	public enum AdPosition {
		Top,
		Bottom
	}
}

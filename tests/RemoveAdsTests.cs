/*
 * Follows the remove-ads purchase: an unpaid attempt keeps the ads and the banner on screen, a
 * paid one turns ads off and takes the banner away, and the next run keeps them off without
 * loading or showing any ad.
 */
using GoogleMobileAds;
using UnityEngine.Purchasing;
using Xunit;

public class RemoveAdsTests : SceneTest {

	[Fact]
	public void AnUnpaidPurchaseLeavesTheAdsAndAPaidOneRemovesThemForGood() {
		Run();
		SceneBuilder.Play(0.3f);
		IAPController iap = gc.GetComponent<IAPController>();
		Assert.True(iap.IsInitialized);
		Assert.NotNull(iap.RemoveAdsPrice);
		// The store is ready with a price, but this purchase is not paid, so the banner stays.
		iap.PurchaseRemoveAds();
		Assert.True(gc.Settings.MustShowAds);
		Assert.Contains(BANNER, AdScreen.Visible);

		// From here on the test store takes payment.
		UnityPurchasing.TakesPaymentInTest = true;
		iap.PurchaseRemoveAds();
		Assert.False(gc.Settings.MustShowAds);
		Assert.DoesNotContain(BANNER, AdScreen.Visible);
		iap.RestoreTransactions();
		Assert.Contains("restore finished", Log);

		// The log is cleared so that the checks below see only the next run.
		log.GetStringBuilder().Clear();
		Run();
		SceneBuilder.Play(1f);
		LoseAfterSixJumps();
		Assert.False(gc.Settings.MustShowAds);
		Assert.Empty(AdScreen.Visible);
		Assert.DoesNotContain("ad on screen", Log);
		Assert.DoesNotContain("amentryprob", Log);
	}
}

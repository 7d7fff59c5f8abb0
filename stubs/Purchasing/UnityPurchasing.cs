// Stand-in for UnityEngine.Purchasing.UnityPurchasing (the store cannot be had here): it answers
// every purchase unpaid; only a test may make it take payment.
namespace UnityEngine.Purchasing {
	public static class UnityPurchasing {

		/// <summary>
		/// Set by a test's own call alone; Host.Reset clears it.
		/// </summary>
		public static bool TakesPaymentInTest;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			Store store = new Store(listener, builder);
			listener.OnInitialized(store, store);
		}
	}
}

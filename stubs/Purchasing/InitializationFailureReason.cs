// Stand-in for UnityEngine.Purchasing.InitializationFailureReason (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public enum InitializationFailureReason {
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}
}

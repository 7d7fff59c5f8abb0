// Stand-in for UnityEngine.Purchasing.PurchaseFailureReason (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public enum PurchaseFailureReason {
		PurchasingUnavailable,
		ProductUnavailable,
		PaymentDeclined,
		UserCancelled,
		Unknown
	}
}

// Stand-in for UnityEngine.Purchasing.PurchaseProcessingResult (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public enum PurchaseProcessingResult {
		Complete,
		Pending
	}
}

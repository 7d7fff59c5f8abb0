// Stand-in for UnityEngine.Purchasing.IStoreListener (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public interface IStoreListener {

		void OnInitialized(IStoreController controller, IExtensionProvider extensions);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}
}

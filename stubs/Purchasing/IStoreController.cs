// Stand-in for UnityEngine.Purchasing.IStoreController (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public interface IStoreController {

		ProductCollection products { get; }

		void InitiatePurchase(Product product);
	}
}

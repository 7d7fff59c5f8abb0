// Stand-in for UnityEngine.Purchasing.PurchaseEventArgs (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public class PurchaseEventArgs {

		internal PurchaseEventArgs(Product purchasedProduct) {
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}
}

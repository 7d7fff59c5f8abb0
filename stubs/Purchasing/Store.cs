// Stand-in for the store behind UnityEngine.Purchasing (the store cannot be had here): it answers
// every purchase with a payment refusal unless a test made it take payment, and restores nothing.
using System;

namespace UnityEngine.Purchasing {
	internal class Store : IStoreController, IExtensionProvider, IAppleExtensions {

		private IStoreListener listener;

		internal Store(IStoreListener listener, ConfigurationBuilder builder) {
			this.listener = listener;
			products = new ProductCollection(builder.products.ConvertAll(d => new Product(d)).ToArray());
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(Product product) {
			if (UnityPurchasing.TakesPaymentInTest) {
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			} else {
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		public T GetExtension<T>() where T : IStoreExtension {
			return (T)(object)this;
		}

		public void RestoreTransactions(Action<bool> callback) {
			Debug.Log("store: restore finished, nothing to restore");
			callback(true);
		}
	}
}

// Stand-in for UnityEngine.Purchasing.Product (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public class Product {

		internal Product(ProductDefinition definition) {
			this.definition = definition;
			// Price and availability are fixed here, not read from the store as in Unity IAP.
			metadata = new ProductMetadata { localizedPriceString = "$0.99" };
			availableToPurchase = true;
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }

		public override string ToString() {
			return definition.id;
		}
	}
}

// Stand-in for UnityEngine.Purchasing.ProductCollection (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public class ProductCollection {

		internal ProductCollection(Product[] all) {
			this.all = all;
		}

		public Product[] all { get; private set; }
	}
}

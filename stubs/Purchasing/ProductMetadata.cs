// Stand-in for UnityEngine.Purchasing.ProductMetadata (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public class ProductMetadata {

		public string localizedPriceString { get; internal set; }
	}
}

// Stand-in for UnityEngine.Purchasing.ConfigurationBuilder (the store cannot be had here).
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public class ConfigurationBuilder {

		internal List<ProductDefinition> products = new List<ProductDefinition>();

		/// <summary>
		/// The module is ignored here; Unity IAP's builder uses the given modules.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule module) {
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}
}

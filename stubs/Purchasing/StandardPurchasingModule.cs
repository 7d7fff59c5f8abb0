// Stand-in for UnityEngine.Purchasing.StandardPurchasingModule (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public class StandardPurchasingModule : IPurchasingModule {

		public static StandardPurchasingModule Instance() {
			return new StandardPurchasingModule();
		}
	}
}

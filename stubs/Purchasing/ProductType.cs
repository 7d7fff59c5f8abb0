// Stand-in for UnityEngine.Purchasing.ProductType (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public enum ProductType {
		Consumable,
		NonConsumable,
		Subscription
	}
}

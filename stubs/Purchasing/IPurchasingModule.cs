// Stand-in for UnityEngine.Purchasing.IPurchasingModule (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public interface IPurchasingModule {
	}
}

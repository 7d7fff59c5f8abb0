// Stand-in for UnityEngine.Purchasing.IStoreExtension (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public interface IStoreExtension {
	}
}

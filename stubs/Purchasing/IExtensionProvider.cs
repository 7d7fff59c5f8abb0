// Stand-in for UnityEngine.Purchasing.IExtensionProvider (the store cannot be had here).
namespace UnityEngine.Purchasing {
	public interface IExtensionProvider {

		T GetExtension<T>() where T : IStoreExtension;
	}
}

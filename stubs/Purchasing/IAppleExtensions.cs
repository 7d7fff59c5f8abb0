// Stand-in for UnityEngine.Purchasing.IAppleExtensions (the store cannot be had here).
using System;

namespace UnityEngine.Purchasing {
	public interface IAppleExtensions : IStoreExtension {

		void RestoreTransactions(Action<bool> callback);
	}
}

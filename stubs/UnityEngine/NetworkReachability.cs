// Stand-in for UnityEngine.NetworkReachability (the Unity engine cannot be had here).
namespace UnityEngine {
	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}
}

// Stand-in for UnityEngine.Texture (the Unity engine cannot be had here).
namespace UnityEngine {
	public class Texture : Object {

		public int width { get; protected set; }
		public int height { get; protected set; }
	}
}

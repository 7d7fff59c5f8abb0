// Stand-in for UnityEngine.UI.Image (the Unity engine cannot be had here).
namespace UnityEngine.UI {
	public class Image : Component {

		public Sprite sprite { get; set; }
	}
}

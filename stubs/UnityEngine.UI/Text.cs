// Stand-in for UnityEngine.UI.Text (the Unity engine cannot be had here).
namespace UnityEngine.UI {
	public class Text : Component {

		public string text { get; set; }
	}
}

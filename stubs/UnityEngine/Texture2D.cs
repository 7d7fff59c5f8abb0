// Stand-in for UnityEngine.Texture2D (the Unity engine cannot be had here): LoadImage decodes PNG
// or JPEG bytes with StbImageSharp and takes the size from them.
using System;
using StbImageSharp;

namespace UnityEngine {
	public class Texture2D : Texture {

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data) {
			try {
				ImageResult image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
				width = image.Width;
				height = image.Height;
				return true;
			} catch (Exception) {
				return false;
			}
		}
	}
}

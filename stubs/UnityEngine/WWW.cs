// Stand-in for UnityEngine.WWW (the web cannot be had here): https://HOST/PATH is read from the
// file WEB_FOLDER/HOST/PATH, WEB_FOLDER being a setting; a missing file gives empty text and bytes.
using System;
using System.IO;
using System.Text;

namespace UnityEngine {
	public class WWW {

		public WWW(string url) {
			Uri uri = new Uri(url);
			string file = Path.Combine(Environment.GetEnvironmentVariable("WEB_FOLDER") ?? "", uri.Host, uri.AbsolutePath.TrimStart('/'));
			bytes = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
			text = Encoding.UTF8.GetString(bytes);
		}

		public bool isDone {
			get { return true; }
		}

		public string text { get; private set; }
		public byte[] bytes { get; private set; }
	}
}

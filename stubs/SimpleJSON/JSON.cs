// Replacement for the SimpleJSON library (not served by a registry), written on System.Text.Json.
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {

		public static JSONNode Parse(string text) {
			using (JsonDocument document = JsonDocument.Parse(text, new JsonDocumentOptions { AllowTrailingCommas = true })) {
				return new JSONNode(document.RootElement.Clone());
			}
		}
	}
}

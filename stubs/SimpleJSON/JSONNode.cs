// Replacement for SimpleJSON's JSONNode (not served by a registry), written on System.Text.Json:
// a missing key or index, or one of a missing node, gives an empty node.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON {
	public class JSONNode {

		private JsonElement? element;

		internal JSONNode(JsonElement? element) {
			this.element = element;
		}

		private bool Is(JsonValueKind kind) {
			return element.HasValue && element.Value.ValueKind == kind;
		}

		public JSONNode this[string key] {
			get {
				if (Is(JsonValueKind.Object) && element.Value.TryGetProperty(key, out JsonElement value)) {
					return new JSONNode(value);
				}
				return new JSONNode(null);
			}
		}

		public JSONNode this[int index] {
			get { return 0 <= index && index < Count ? new JSONNode(element.Value[index]) : new JSONNode(null); }
		}

		public int Count {
			get { return Is(JsonValueKind.Array) ? element.Value.GetArrayLength() : 0; }
		}

		public JSONNode AsArray {
			// A non-array gives an empty node here; SimpleJSON gives null.
			get { return Is(JsonValueKind.Array) ? this : new JSONNode(null); }
		}

		public string Value {
			get {
				if (Is(JsonValueKind.String)) {
					return element.Value.GetString();
				}
				return Is(JsonValueKind.Number) || Is(JsonValueKind.True) || Is(JsonValueKind.False) ? element.Value.GetRawText() : "";
			}
		}

		public float AsFloat {
			get {
				float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
				return value;
			}
		}

		public int AsInt {
			get {
				double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
				return (int)value;
			}
		}

		public override string ToString() {
			return element.HasValue ? element.Value.GetRawText() : "";
		}
	}
}

// Stand-in for the SimpleJSON library: read-only nodes over System.Text.Json; a missing key or index
// gives an empty node (Count 0, Value "", AsInt 0).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            return new JSONNode(JsonDocument.Parse(json).RootElement);
        }
    }

    public class JSONNode
    {
        private readonly JsonElement element;

        internal JSONNode(JsonElement element) { this.element = element; }

        public JSONNode this[string key]
        {
            get
            {
                JsonElement value = default(JsonElement);
                if (element.ValueKind == JsonValueKind.Object) element.TryGetProperty(key, out value);
                return new JSONNode(value);
            }
        }

        public JSONNode this[int index]
        {
            get
            {
                bool inside = element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength();
                return new JSONNode(inside ? element[index] : default(JsonElement));
            }
        }

        public int Count
        {
            get
            {
                if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
                return element.ValueKind == JsonValueKind.Object ? element.EnumerateObject().Count() : 0;
            }
        }

        public IEnumerable<string> Keys
        {
            get { return element.ValueKind == JsonValueKind.Object ? element.EnumerateObject().Select(p => p.Name) : Enumerable.Empty<string>(); }
        }

        public string Value
        {
            get
            {
                if (element.ValueKind == JsonValueKind.String) return element.GetString();
                bool plain = element.ValueKind == JsonValueKind.Number || element.ValueKind == JsonValueKind.True || element.ValueKind == JsonValueKind.False;
                return plain ? element.GetRawText() : "";
            }
        }

        public float AsFloat
        {
            get
            {
                float value;
                return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
            }
        }

        public int AsInt { get { return (int)AsFloat; } }
    }
}

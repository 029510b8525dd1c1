// Stand-in for the MiniJSON script (not on these machines): hands on to System.Text.Json. Objects
// become Dictionary<string,object>, arrays List<object>, whole numbers long, other numbers double.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Null when the text is not JSON.</summary>
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using JsonDocument doc = JsonDocument.Parse(json);
                return Value(doc.RootElement);
            }
            catch (JsonException) { return null; }
        }

        static object Value(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Value(p.Value);
                    return d;
                case JsonValueKind.Array:
                    var l = new List<object>();
                    foreach (JsonElement i in e.EnumerateArray()) l.Add(Value(i));
                    return l;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long n) ? n : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        /// <summary>Compact JSON; non-ASCII text is kept as it is.</summary>
        public static string Serialize(object obj)
        {
            using var stream = new MemoryStream();
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(w, obj);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        static void Write(Utf8JsonWriter w, object o)
        {
            switch (o)
            {
                case null: w.WriteNullValue(); break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case float f: w.WriteNumberValue(f); break;
                case double f: w.WriteNumberValue(f); break;
                case decimal f: w.WriteNumberValue(f); break;
                case ulong u: w.WriteNumberValue(u); break;
                case System.IConvertible c when c is sbyte || c is byte || c is short || c is ushort || c is int || c is uint || c is long:
                    w.WriteNumberValue(c.ToInt64(null)); break;
                case IDictionary d:
                    w.WriteStartObject();
                    foreach (DictionaryEntry p in d) { w.WritePropertyName(p.Key.ToString()); Write(w, p.Value); }
                    w.WriteEndObject();
                    break;
                // Any other IEnumerable becomes an array here, while MiniJSON makes arrays only of
                // IList values and writes other collections as their ToString text.
                case IEnumerable list:
                    w.WriteStartArray();
                    foreach (object i in list) Write(w, i);
                    w.WriteEndArray();
                    break;
                default: w.WriteStringValue(o.ToString()); break;
            }
        }
    }
}

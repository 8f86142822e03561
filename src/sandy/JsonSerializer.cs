using System.Text.Encodings.Web;
using System.Text.Json;

namespace sandy
{
    /// <summary>
    /// JSON of an object's public readable instance properties, in declaration order, nested, by
    /// System.Text.Json (non-ASCII text kept as it is).
    /// </summary>
    public class JsonSerializer : IJsonSerializer
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public string Serialize(object obj)
        {
            return obj == null ? "null" : System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options);
        }
    }
}

// Stand-in of the rest of the SimpleJSON library (src/SimpleJSON/JSON.cs is the project's copy of its
// entry point): the node tree. JSONNode.Parse reads the text with System.Text.Json and builds
// JSONClass (object), JSONArray, JSONData (string, number, true/false) and JSONNull nodes.
// A key or index that is not there reads as a JSONNull, whose Value is "" and which == null, so
// N["a"]["b"].Value never throws and N["a"] != null tells whether "a" is there.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		public virtual JSONNode this[string key] { get { return JSONNull.Instance; } set { } }
		public virtual JSONNode this[int index] { get { return JSONNull.Instance; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return ""; } set { } }
		public virtual IEnumerable<string> Keys { get { return Enumerable.Empty<string>(); } }
		public virtual IEnumerable<JSONNode> Childs { get { return Enumerable.Empty<JSONNode>(); } }

		public override string ToString()
		{
			var sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal abstract void Write(StringBuilder sb);

		public static JSONNode Parse(string aJSON)
		{
			var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (var doc = JsonDocument.Parse(aJSON, options))
				return From(doc.RootElement);
		}

		static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var c = new JSONClass();
					foreach (var p in e.EnumerateObject())
						c[p.Name] = From(p.Value);
					return c;
				case JsonValueKind.Array:
					var a = new JSONArray();
					foreach (var item in e.EnumerateArray())
						a.Add(From(item));
					return a;
				case JsonValueKind.String: return new JSONData(e.GetString());
				case JsonValueKind.Number: return new JSONData(e.GetRawText(), JSONData.Kind.Number);
				case JsonValueKind.True: return new JSONData("true", JSONData.Kind.Bool);
				case JsonValueKind.False: return new JSONData("false", JSONData.Kind.Bool);
				default: return JSONNull.Instance;
			}
		}

		static bool IsNull(object o) { return o is null || o is JSONNull; }

		public static bool operator ==(JSONNode a, object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			var s = b as string;
			return s != null ? a.Value == s : ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public static bool operator ==(JSONNode a, string b) { return a == (object)b; }
		public static bool operator !=(JSONNode a, string b) { return !(a == (object)b); }

		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		static readonly JsonSerializerOptions quoting = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		internal static void Quote(StringBuilder sb, string s)
		{
			sb.Append(JsonSerializer.Serialize(s, quoting));
		}
	}

	public class JSONClass : JSONNode
	{
		readonly OrderedDictionary<string, JSONNode> items = new OrderedDictionary<string, JSONNode>();

		public override JSONNode this[string key]
		{
			get { JSONNode n; return key != null && items.TryGetValue(key, out n) ? n : JSONNull.Instance; }
			// A missing key reads as the shared JSONNull, whose setter does nothing, so
			// N["a"]["b"] = x on an absent "a" is lost. SimpleJSON's JSONClass instead returns a
			// lazy-creator node, which adds "a" to N once something is assigned through it.
			set { items[key] = value ?? JSONNull.Instance; }
		}
		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items.GetAt(index).Value : JSONNull.Instance; }
			set { if (index >= 0 && index < items.Count) items.SetAt(index, value ?? JSONNull.Instance); }
		}
		public override int Count { get { return items.Count; } }
		public override IEnumerable<string> Keys { get { return items.Keys; } }
		public override IEnumerable<JSONNode> Childs { get { return items.Values; } }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			bool first = true;
			foreach (var p in items)
			{
				if (!first) sb.Append(',');
				first = false;
				Quote(sb, p.Key);
				sb.Append(':');
				p.Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index] : JSONNull.Instance; }
			set { if (index >= 0 && index < items.Count) items[index] = value ?? JSONNull.Instance; else items.Add(value ?? JSONNull.Instance); }
		}
		public override int Count { get { return items.Count; } }
		public override IEnumerable<JSONNode> Childs { get { return items; } }

		public void Add(JSONNode item) { items.Add(item ?? JSONNull.Instance); }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				items[i].Write(sb);
			}
			sb.Append(']');
		}
	}

	// A string, a number (Value is its text as written) or true/false.
	public class JSONData : JSONNode
	{
		public enum Kind { String, Number, Bool }

		string value;
		readonly Kind kind;

		public JSONData(string aData) : this(aData, Kind.String) { }
		public JSONData(string aData, Kind aKind) { value = aData ?? ""; kind = aKind; }

		public override string Value { get { return value; } set { this.value = value ?? ""; } }

		internal override void Write(StringBuilder sb)
		{
			if (kind == Kind.String) Quote(sb, value);
			else sb.Append(value);
		}
	}

	// JSON null, and what a missing key or index reads as.
	public class JSONNull : JSONNode
	{
		public static readonly JSONNull Instance = new JSONNull();

		internal override void Write(StringBuilder sb) { sb.Append("null"); }
	}
}

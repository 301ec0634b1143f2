// Stand-in for the SimpleJSON library, written from the game's calls over Newtonsoft.Json.
// A missing key gives a node that compares equal to null and still prints.
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return new JSONNode(JToken.Parse(aJSON, new JsonLoadSettings { DuplicatePropertyNameHandling = DuplicatePropertyNameHandling.Replace }));
		}
	}

	public class JSONNode
	{
		readonly JToken token;
		internal JSONNode(JToken token) { this.token = token; }

		bool Missing { get { return token == null || token.Type == JTokenType.Null; } }

		public JSONNode this[string aKey] { get { return new JSONNode((token as JObject)?[aKey]); } }
		public JSONNode this[int aIndex] { get { return new JSONNode(token is JArray a && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null); } }
		public int Count { get { return token is JContainer c ? c.Count : 0; } }

		/// <summary>A string unquoted, a number in invariant form.</summary>
		public string Value
		{
			get
			{
				if (Missing) return "";
				return token is JValue v ? System.Convert.ToString(v.Value, CultureInfo.InvariantCulture) : token.ToString(Formatting.None);
			}
		}

		public int AsInt { get { return int.TryParse(Value, NumberStyles.Any, CultureInfo.InvariantCulture, out int i) ? i : (int)(double.TryParse(Value, NumberStyles.Any, CultureInfo.InvariantCulture, out double d) ? d : 0); } }

		public JSONNode Remove(string aKey)
		{
			JToken removed = (token as JObject)?[aKey];
			(token as JObject)?.Remove(aKey);
			return new JSONNode(removed);
		}

		/// <summary>The node as JSON text (strings quoted); "" for a missing node.</summary>
		public override string ToString() { return token == null ? "" : token.ToString(Formatting.None); }

		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
		public static implicit operator JSONNode(string s) { return new JSONNode(new JValue(s)); }

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.Missing;
			if (b == null) return aNull;
			return !aNull && b is JSONNode n && JToken.DeepEquals(a.token, n.token);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return token == null ? 0 : token.GetHashCode(); }
	}
}

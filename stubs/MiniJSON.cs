// Stands in for the Facebook SDK's MiniJSON parser. A working replacement: Deserialize hands the
// parsing to Newtonsoft.Json and turns the result into MiniJSON's shapes.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		/// <summary>Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long, double, bool or null; null for text that is not JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			// Dates stay strings, as MiniJSON keeps them.
			try { return Walk(JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })); }
			catch (JsonReaderException) { return null; }
		}

		static object Walk(JToken t)
		{
			switch (t.Type)
			{
				case JTokenType.Object:
					Dictionary<string, object> d = new Dictionary<string, object>();
					foreach (JProperty p in ((JObject)t).Properties()) d[p.Name] = Walk(p.Value);
					return d;
				case JTokenType.Array:
					List<object> l = new List<object>();
					foreach (JToken e in (JArray)t) l.Add(Walk(e));
					return l;
				case JTokenType.Integer: return t.Value<long>();
				case JTokenType.Float: return t.Value<double>();
				case JTokenType.Boolean: return t.Value<bool>();
				case JTokenType.Null: return null;
				default: return t.ToString();
			}
		}
	}
}

// Stands in for MiniJSON (namespace MiniJSON, class Json): JSON text to plain objects, handed on
// to Newtonsoft.Json. Objects come back as Dictionary<string, object>, arrays as
// List<object>, whole numbers as long, other numbers as double, as MiniJSON gives them.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Parses JSON text; null when the text is null or not valid JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(json)))
				{
					reader.DateParseHandling = DateParseHandling.None;
					reader.FloatParseHandling = FloatParseHandling.Double;
					JToken token = JToken.ReadFrom(reader);
					return ToPlain(token);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		internal static object ToPlain(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JProperty property in ((JObject)token).Properties())
					{
						dict[property.Name] = ToPlain(property.Value);
					}
					return dict;
				case JTokenType.Array:
					List<object> list = new List<object>();
					foreach (JToken item in (JArray)token)
					{
						list.Add(ToPlain(item));
					}
					return list;
				case JTokenType.Integer:
					object integer = ((JValue)token).Value;
					return integer is System.Numerics.BigInteger ? (object)(double)(System.Numerics.BigInteger)integer : System.Convert.ToInt64(integer);
				case JTokenType.Float:
					return System.Convert.ToDouble(((JValue)token).Value);
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return ((JValue)token).Value;
			}
		}
	}
}

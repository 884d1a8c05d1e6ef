// Stands in for Prime31's utility pieces (namespace Prime31): Utils.logObject, which writes an
// object (lists and dictionaries item by item) to the log, and the string extension
// dictionaryFromJson.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			UnityEngine.Debug.Log(Describe(obj));
		}

		static string Describe(object obj)
		{
			if (obj == null)
			{
				return "null";
			}
			if (obj is string)
			{
				return (string)obj;
			}
			StringBuilder text = new StringBuilder();
			IDictionary dict = obj as IDictionary;
			if (dict != null)
			{
				text.Append("{ ");
				foreach (DictionaryEntry entry in dict)
				{
					text.Append(entry.Key).Append(": ").Append(Describe(entry.Value)).Append(", ");
				}
				return text.Append("}").ToString();
			}
			IEnumerable items = obj as IEnumerable;
			if (items != null)
			{
				text.Append("[ ");
				foreach (object item in items)
				{
					text.Append(Describe(item)).Append(", ");
				}
				return text.Append("]").ToString();
			}
			return obj.ToString();
		}
	}

	public static class JsonExtensions
	{
		/// <summary>Parses a JSON object; null when the text is not one.</summary>
		public static Dictionary<string, object> dictionaryFromJson(this string json)
		{
			return global::MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
		}
	}
}

// Stands in for Facebook.MiniJSON (the MiniJSON copy that ships inside the Facebook SDK): the same
// Json.Serialize / Json.Deserialize, handed on to the MiniJSON stand-in (Newtonsoft.Json).
namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return global::MiniJSON.Json.Deserialize(json);
		}

		public static string Serialize(object obj)
		{
			return global::MiniJSON.Json.Serialize(obj);
		}
	}
}

// Stands in for Facebook.MiniJSON (the MiniJSON copy that ships inside the Facebook SDK). The game
// only imports it (cShop: `using Facebook.MiniJSON;`) and calls nothing in it; a namespace is only
// visible to another assembly through a type, so this file holds one empty marker type and nothing
// else.
namespace Facebook.MiniJSON
{
	public static class FacebookMiniJSONNamespace
	{
	}
}

/// <summary>
/// Texts and image links of the game's Facebook posts. PLAYER_NAME is replaced with the name of
/// the friend whose score was overtaken. The image links can be replaced by downloaded settings.
/// </summary>
public static class FBConstants {
	public const string POST_IMAGE_DLG_DESC_LEVELUP = "You reached a new level! Share it with your friends.";
	public const string POST_IMAGE_MESSAGE_LEVELUP = "I just reached a new level! Can you keep up?";
	public const string POST_IMAGE_DLG_DESC_SCORE_TAKEOVER = "You just beat PLAYER_NAME's score! Let them know.";
	public const string POST_IMAGE_MESSAGE_SCORE_TAKEOVER = "I just beat PLAYER_NAME's score! Think you can beat mine?";

	public static string LEVELUP_SHARE_IMAGE_LINK = "https://share.example/images/levelup.png";
	public static string SCORE_SHARE_IMAGE_LINK = "https://share.example/images/score_takeover.png";
}

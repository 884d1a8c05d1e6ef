// Stand-in for NGUI 2.x UISprite: which sprite of which atlas is shown, as plain state.
public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

// Stand-in for NGUI 2.x UILabel: the text and its display settings as plain state.
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public Color effectColor = Color.black;
	public int maxLineCount;
	public int lineWidth;
	public bool supportEncoding = true;
}

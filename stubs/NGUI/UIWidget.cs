// Stand-in for NGUI 2.x UIWidget: the base of labels, sprites and textures. Colour and alpha are
// plain state; nothing is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	// Would size the widget to its source pixels; no image sizes exist here, so the size stays.
	public virtual void MakePixelPerfect()
	{
	}
}

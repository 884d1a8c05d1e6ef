// Stand-in for NGUI 2.x UIImageButton: a button whose sprite shows its state. On enable it shows
// the normal sprite; isEnabled turns its collider, and so its taps, on or off.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			UpdateImage();
		}
	}

	void OnEnable()
	{
		UpdateImage();
	}

	void UpdateImage()
	{
		UISprite target = GetComponentInChildren<UISprite>();
		if (target != null && !string.IsNullOrEmpty(normalSprite)) target.spriteName = normalSprite;
	}
}

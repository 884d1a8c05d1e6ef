// Stand-in for NGUI 2.x UITexture: a widget that shows a texture through a material.
using UnityEngine;

public class UITexture : UIWidget
{
	public Material material;
	public Texture mainTexture;
}

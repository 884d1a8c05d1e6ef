// Stand-in for NGUI 2.x UISpriteAnimation: plays the atlas sprites whose names start with
// namePrefix on the UISprite beside it. Atlases carry no sprite lists here, so there are no
// frames to step and a started animation stays playing.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";

	bool mActive = true;

	public bool isPlaying
	{
		get { return mActive; }
	}

	public void Reset()
	{
		mActive = true;
	}
}

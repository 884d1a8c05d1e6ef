/*
 * Tapping fades the info dialog out: the background goes from alpha 0.6 to 0 and the text from 1.0
 * to 0, both over half a second. When the background tween finishes, the dialog group is
 * deactivated.
 */
using UnityEngine;

public class eInfoDlgTapped : MonoBehaviour {

	public GameObject DialogGroup;
	public GameObject dlgBg;
	public GameObject dlgText;
	
	
	
	/// <summary>
	/// Blocks repeat taps while a fade is running. Only TweenFinishCallBack sets it back, so taps
	/// work again only after the background tween finishes.
	/// </summary>
	private bool isAnimationFinished = true;

	void Start () 
	{
	}
	
	void OnClick () {
		
		if(isAnimationFinished)
		{
			isAnimationFinished = false;
			TweenAlpha bgAlphaTween = dlgBg.GetComponent<TweenAlpha>();
			TweenAlpha dlgAlphaTween = dlgText.GetComponent<TweenAlpha>();
			
			bgAlphaTween.from = 0.6f;
			dlgAlphaTween.from = 1.0f;
			
			bgAlphaTween.to = 0.0f;
			dlgAlphaTween.to = 0.0f;

			bgAlphaTween.duration = 0.5f;
			dlgAlphaTween.duration = 0.5f;
			
			bgAlphaTween.eventReceiver = gameObject;
			bgAlphaTween.callWhenFinished = "TweenFinishCallBack";
			bgAlphaTween.Reset();
			bgAlphaTween.Play(true);
	
			dlgAlphaTween.Reset();
			dlgAlphaTween.Play(true);
		}
	}
	
	public void TweenFinishCallBack()
	{

		isAnimationFinished = true;
		NGUITools.SetActive(DialogGroup,false);
	}
	
	void Update () {
	

	}
}

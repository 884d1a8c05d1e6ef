using UnityEngine;

/// <summary>
/// The slot machine's pay table dialog; it sits on the dialog object and blocks the machine's
/// buttons while shown.
/// </summary>
public class ePayTableDlg : MonoBehaviour
{
	public void ShowPayTableDlg()
	{
		NGUITools.SetActive(cSlot.slotRefs.touchBlocker, true);
		NGUITools.SetActive(gameObject, true);
		TweenScale tween = GetComponent<TweenScale>();
		tween.Reset();
		tween.Play(true);
	}

	public void HidePayTableDlg()
	{
		NGUITools.SetActive(gameObject, false);
		NGUITools.SetActive(cSlot.slotRefs.touchBlocker, false);
	}
}

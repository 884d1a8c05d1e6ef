using UnityEngine;
/// <summary>
/// The close button of the wheel's buy-more-tokens dialog: hides it and frees the spin.
/// </summary>
public class eGetMoreDlgClose : MonoBehaviour
{
	void OnClick()
	{
		cWheel.CloseGetMoreDialog();
	}
}

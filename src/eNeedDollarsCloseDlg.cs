/*
 * On click, asks the coin lab to close its need-dollars dialog.
 */
using UnityEngine;


public class eNeedDollarsCloseDlg : MonoBehaviour
{
	public void OnClick()
	{
		cCoinLab.CloseNeedDollarsDialog();
	}
}

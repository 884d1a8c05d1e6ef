/*
 * On click, opens the need-coins dialog.
 */
using UnityEngine;

public class eGetMoreCoins : MonoBehaviour
{

    void OnClick()
    {
        cHudDialogs.ShowNeedCoinsDialog();
    }
}

/*
 * Adds coinsToAward, 1000 by default, to CoinScore rather than Coins, then refreshes the editor.
 */
using UnityEngine;
public class ePlusCoins1 : MonoBehaviour
{
    public int coinsToAward = 1000;

    void OnClick()
    {
        cMasterPrefs.Instance.CoinScore += coinsToAward;
        cPlayerEditor.Refresh();
    }
}

/*
 * Adds every prize id from 1 to 10, in colour ids 0, 1 and 2, to the current table, and repeats
 * this amount times.
 */
using UnityEngine;

public class ePrizeMaxOut : MonoBehaviour {

    public int amount = 5;

    void OnClick()
    {
        int tableId = cMasterPrefs.Instance.TableId;

        // The default of 5 gives 5 × 10 × 3 = 150 AddPrize calls.
        for (int j = 0; j < amount; j++)
        {
            for (int i = 1; i < 11; i++)    // prize ids
            {
                cPrizeData.AddPrize(tableId, i, 0);
                cPrizeData.AddPrize(tableId, i, 1);
                cPrizeData.AddPrize(tableId, i, 2);
            }
        }

        cPlayerEditor.Refresh();
    }
}

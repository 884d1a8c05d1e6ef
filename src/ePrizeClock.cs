/*
 * Adds prize 6 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizeClock : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  6, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  6, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  6, 2);
        cPlayerEditor.Refresh();
    }
}

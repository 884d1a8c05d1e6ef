/*
 * Adds prize 1 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizeCandy : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  1, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  1, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  1, 2);
        cPlayerEditor.Refresh();
    }
}

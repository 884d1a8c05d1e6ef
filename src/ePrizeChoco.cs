/*
 * Adds prize 4 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizeChoco : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  4, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  4, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  4, 2);
        cPlayerEditor.Refresh();
    }
}

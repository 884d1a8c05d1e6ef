/*
 * Adds prize 5 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizePenguin : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  5, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  5, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  5, 2);
        cPlayerEditor.Refresh();
    }
}

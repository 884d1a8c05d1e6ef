/*
 * Adds prize 3 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizeBoom : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  3, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  3, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  3, 2);
        cPlayerEditor.Refresh();
    }
}

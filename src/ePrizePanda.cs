/*
 * Adds prize 7 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizePanda : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  7, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  7, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  7, 2);
        cPlayerEditor.Refresh();
    }
}

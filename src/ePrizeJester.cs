/*
 * Adds prize 10 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizeJester : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  10, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  10, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  10, 2);
        cPlayerEditor.Refresh(); 
    }
}

/*
 * Adds prize 9 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizeMonkey : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  9, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  9, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  9, 2);
        cPlayerEditor.Refresh(); 
    }
}

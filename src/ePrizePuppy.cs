/*
 * Adds prize 2 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizePuppy : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  2, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  2, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  2, 2);
        cPlayerEditor.Refresh();        
    }
}

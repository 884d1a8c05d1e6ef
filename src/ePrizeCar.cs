/*
 * Adds prize 8 to the current table once in each colour id 0, 1 and 2, then refreshes.
 */
using UnityEngine;

public class ePrizeCar : MonoBehaviour {

    void OnClick()
    {
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  8, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  8, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId ,  8, 2);
        cPlayerEditor.Refresh();
    }
}

/*
 * Looks up UIOptionReferences by name on each click and deactivates its dialog group and blocker.
 */
using UnityEngine;
public class eStatsDialogOk : MonoBehaviour
{
    void OnClick()
    {
        pUIOptionReferences references = GameObject.Find("UIOptionReferences").GetComponent<pUIOptionReferences>();
        NGUITools.SetActive(references.dialogGroup, false);
        NGUITools.SetActive(references.dialogBlocker, false);
    }
}

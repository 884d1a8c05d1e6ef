/*
 * Yes and No buttons of the cabinet's sell dialog. Both close the dialog. Yes also sells the prize
 * stored in cPrizeCabinet, floats coins from this button and refreshes the count labels 0.35
 * seconds later.
 */
using UnityEngine;

public class eDialogClick : MonoBehaviour
{

    /// <summary>
    /// Set per button; any value other than Yes only closes the dialog.
    /// </summary>
    public Type type = Type.Yes;

    private pUIPrizeCabinetReferences refs;

    private void Start()
    {
        refs = GameObject.Find("UIPrizeCabinetReferences").GetComponent<pUIPrizeCabinetReferences>();
    }

    private void OnClick()
    {
        cPrizeCabinet.HideDialog();

        if (type == Type.Yes)
        {
            cPrizeCabinet.SellPrize(cPrizeCabinet.currentPrizeId, cPrizeCabinet.currentPrizeColor, cPrizeCabinet.currentTableId);
            cPrizeCabinet.FloatCoinsAndBucks(gameObject);
            // The coroutine runs on refs, so the delayed refresh depends on that object rather
            // than on this button.
            refs.StartCoroutine(RefreshLables());
            return;
        }
    }

    private void FloatCoinsAndBucks()
    {        
    }


    public void AnimationFinished()
    {
        cPrizeCabinet.AnimationFinished();
    }

    public static System.Collections.IEnumerator RefreshLables()
    {
        yield return new WaitForSeconds(0.35f);
        cPrizeCabinet.RefreshCountLables();
    }

    public enum Type
    {
        Yes,
        No
    }

}

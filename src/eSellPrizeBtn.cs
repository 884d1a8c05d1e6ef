/*
 * Sells a cabinet prize when its button is clicked, or asks first when cPrizeData marks the prize
 * important. An immediate sale floats the coins-and-bucks effect upward from this button and
 * refreshes the count labels 0.35 seconds later.
 */
using UnityEngine;
using System.Collections;

public class eSellPrizeBtn : MonoBehaviour {
    
    /// <summary>
    /// These three ids name the prize this button sells and are set per button in the scene.
    /// </summary>
    public int prizeId;
    public int colorId;    
    public int tableId;

    private pUIPrizeCabinetReferences refs;

    void Start()
    {
        refs = GameObject.Find("UIPrizeCabinetReferences").GetComponent<pUIPrizeCabinetReferences>();
    }

    void OnClick()
    {        
        // The selection is stored before either branch, so both the dialog and the direct sale act
        // on this prize.
        cPrizeCabinet.SetSelectedPrizeInfo(this.prizeId, this.colorId, this.tableId);
        if (cPrizeData.IsImportantPrize(this.tableId, this.prizeId, this.colorId))
        {
            cPrizeCabinet.sellbuttonPos = this.gameObject.transform.localPosition;
            cPrizeCabinet.ShowSellConfirmationDialog(this.prizeId, this.colorId, this.tableId);
        }
        else
        {
            cPrizeCabinet.SellSelectedPrize();
            FloatCoinsAndBucks();
            // The coroutine runs on refs, so the delayed refresh depends on that object rather
            // than on this button.
            refs.StartCoroutine(RefreshLables());
        }        
    }

    private void FloatCoinsAndBucks()
    {
        refs.floatingBucksAndCoins.SetActive(true);

        TweenPosition tw = refs.floatingBucksAndCoins.GetComponent<TweenPosition>();
        tw.from = this.gameObject.transform.localPosition;

        // Higher colour ids end farther left; any other colour id keeps the previous target.
        // Example: a button at y 100 with colour 1 floats to (-200, 2600, 0).
        if (this.colorId == 0)
        {   //bronze            
            tw.to = new Vector3(0, this.gameObject.transform.localPosition.y + 2500, 0);
        }
        else if (this.colorId == 1)
        {   //silver            
            tw.to = new Vector3(-200, this.gameObject.transform.localPosition.y + 2500, 0);
        }
        else if (this.colorId == 2)
        {   //gold            
            tw.to = new Vector3(-800, this.gameObject.transform.localPosition.y + 2500, 0);
        }

        // The tween calls AnimationFinished on this button by name, which hides the effect again.
        tw.eventReceiver = this.gameObject;
        tw.callWhenFinished = "AnimationFinished";

        tw.Reset();
        tw.Play(true);
    }

    public void AnimationFinished()
    {
        refs.floatingBucksAndCoins.SetActive(false);
    }

    public static System.Collections.IEnumerator RefreshLables()
    {
        yield return new WaitForSeconds(0.35f);
        cPrizeCabinet.RefreshCountLables();
    }
}

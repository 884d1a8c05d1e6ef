/*
 * Holds Inspector-assigned scene references for a prize cabinet screen: two slot arrays, scroll
 * and drag objects, currency labels, header/footer groups, and the parts of a sell dialog; it
 * contains no logic.
 */
using UnityEngine;
public class pUIPrizeCabinetReferences : MonoBehaviour
{
    public GameObject[] slots;
    public GameObject[] Vodooslots;
    public BoxCollider scrollDetector;
    public GameObject dragCamera;
    public UILabel coinsLabel;
    public UILabel bucksLabel;
    
    public GameObject floatingBucksAndCoins;
    public GameObject carnivalHF;
    public GameObject vodoHF;

    public GameObject closeBtn;
    public GameObject topNotchA;
    public GameObject topNitchB;
    
    public GameObject sellDialog;
    public UILabel dlgPrizeName;
    public UISprite dlgPrizeImg;
    public GameObject dialogBlocker;
    public UISprite glowTint;
}

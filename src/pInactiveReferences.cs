using UnityEngine;

/// <summary>
/// Holds the table's template objects (coins, prizes, effects) that the spawner clones, kept
/// inactive in the main scene under "InactiveReferences".
/// </summary>
public class pInactiveReferences : MonoBehaviour
{
	public GameObject coinSmall;
	public GameObject coin25;
	public GameObject coinTypeBonus;
	public GameObject coinTypeXP;
	public GameObject coinTypeMagnet;
	public GameObject coinTypeKarma;
	public GameObject coinTypeBlitz;
	public GameObject coinTypeComet;
	public GameObject coinTypeSidePortal;
	public GameObject coinTypePrize;
	public GameObject coinTypePremium;
	public GameObject coinTypeJoker;
	public GameObject coinTypeBurnt;
	public GameObject spinToken;
	public GameObject potion;
	public GameObject PrizeBox;
	public GameObject prizeTrophy;
	public GameObject pfx_prizeSpawn;
	public GameObject pfx_special_spawn;
	public GameObject zombieHelper;
	public GameObject dozer;
	public Material mat_red_coin;
	public Material mat_regular_coin;

	// One template for each prize colour.
	public GameObject[] prizeOne;
	public GameObject[] prizeTwo;
	public GameObject[] prizeThree;
	public GameObject[] prizeFour;
	public GameObject[] prizeFive;
	public GameObject[] prizeSix;
	public GameObject[] prizeSeven;
	public GameObject[] prizeEight;
	public GameObject[] prizeNine;
	public GameObject[] prizeTen;
}

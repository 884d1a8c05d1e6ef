using UnityEngine;

/// <summary>
/// Holds one shop item tab: its buy button, list price, quantity and the sale decorations.
/// </summary>
public class pShopTabRef : MonoBehaviour
{
	public bool isSaleEnabled;
	public eBuyShopItem buyBtnValues;
	public float price;
	public int Qunatity;
	public GameObject cutPrice;
	public GameObject saleBanner;
	public UILabel priceLbl;
	public UILabel percentageExtraLabel;
}

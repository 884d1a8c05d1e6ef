/// <summary>
/// Five tabs numbered zero to four, plus none, which is set explicitly to -1.
/// </summary>
public enum ShopCameraSnapTabs
{
	snapCoins,
	snapBucks,
	snapSpin,
	snapPotion,
	snapGoldBar,
    none = -1
}

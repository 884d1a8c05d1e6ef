/// <summary>
/// One slot of a spin wheel. rewardType: 1 coins, 2 bucks, 3 gold bars, 7 diamonds, any other a
/// prize. probability is a percentage.
/// </summary>
public struct mWheelSlot
{
	public float probability;

	public float startAngle;

	public float endAngle;

	public int rewardType;

	public int quantity;
}

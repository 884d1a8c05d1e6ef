/// <summary>
/// A level-up reward candidate; chipId (1 to 10) is used by chip rewards.
/// </summary>
public class mlevelupReward
{
	public enum RewardType
	{
		token,
		coins25,
		potion,
		chips
	}

	public RewardType rewardType;

	public int chipId;
}

/// <summary>
/// Reward kinds numbered from 1, so Coins is 1, Tornado is 10 and zero names none.
/// </summary>
public enum QuestRewardTypes
{
	Coins = 1,
	Token,
	Potion,
	PowerUpCannon,
	PowerUpMegaDozer,
	PowerUpFence,
	SuperCannon,
	SuperMegaDozer,
	SuperFence,
	Tornado
}

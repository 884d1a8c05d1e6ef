/// <summary>
/// Three upgrade kinds numbered zero to two, in declared order.
/// </summary>
public enum UpgradeType
{
	Chip,
	Karma,
	Special
}

/// <summary>
/// Research state of one upgrade in the old save (mPlayer).
/// </summary>
public class mUpgradeSlot
{
	public int slotState;

	public long researchStartTime;
}

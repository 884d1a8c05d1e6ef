using System;

/// <summary>
/// Saved state of one upgrade: its level, slotState 0 idle or 1 researching, and when research
/// began (DateTime.ToBinary).
/// </summary>
public class mUpgradeState
{
	public int upgradelevel = 1;

	public int slotState;

	public long researchStartTime;

	public DateTime GetResearchTime()
	{
		return DateTime.FromBinary(researchStartTime);
	}
}

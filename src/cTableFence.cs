using UnityEngine;

/// <summary>
/// The jungle fence (candy walls) along the table sides: raised for a time, counted down every
/// frame.
/// </summary>
public static class cTableFence
{
	public static float remaining;

	public static void Raise(float seconds)
	{
		remaining = seconds;
	}

	public static void Tick()
	{
		if (remaining > 0f)
		{
			remaining -= Time.deltaTime;
		}
	}
}

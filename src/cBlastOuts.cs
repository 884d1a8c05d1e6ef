using UnityEngine;

/// <summary>
/// Comets that a banked comet chip calls down: they blast out of the sky one a second and land on
/// the table, where each impact shakes it (cTable.CometImpact, through eCometLand).
/// </summary>
public static class cBlastOuts
{
	private const float cometHeight = 6f;

	private static int cometsPending;

	public static void Initialize()
	{
		cometsPending = 0;
	}

	public static void AddComets(int count)
	{
		cometsPending += count;
	}

	public static void Tick()
	{
		if (cometsPending <= 0)
		{
			return;
		}
		--cometsPending;

		Vector3 position = new Vector3();
		position.x = gSimulation.edgeSpawnMinX + (Random.value * (gSimulation.edgeSpawnMaxX - gSimulation.edgeSpawnMinX));
		position.y = cometHeight;
		position.z = gSimulation.edgeSpawnMinZ + (Random.value * (gSimulation.edgeSpawnZ - gSimulation.edgeSpawnMinZ));
		Object.Instantiate(Resources.Load("Comet"), position, Quaternion.identity);
	}
}

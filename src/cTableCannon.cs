using UnityEngine;

/// <summary>
/// The coin cannon: once launched it fires a volley of cannon balls onto the table, one every
/// shot interval. Its upgrade level adds balls to the volley.
/// </summary>
public static class cTableCannon
{
	private const int ballsAtLevelOne = 10;
	private const int ballsPerLevel = 5;
	private const float shotInterval = 0.3f;
	private const float ballLifeTime = 5f;

	public static int shotsLeft;
	private static float lastShotStamp;

	public static void Initialize()
	{
		shotsLeft = 0;
		lastShotStamp = 0f;
	}

	public static void Launch()
	{
		shotsLeft = ballsAtLevelOne + ballsPerLevel * (cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaCannon) - 1);
		lastShotStamp = 0f;
	}

	/// <summary>
	/// Physics tick: fires the next ball when the interval has passed. Ticking twice in one step
	/// fires no extra ball.
	/// </summary>
	public static void Update()
	{
		if (shotsLeft <= 0 || (Time.time - lastShotStamp) < shotInterval)
		{
			return;
		}
		lastShotStamp = Time.time;
		--shotsLeft;

		Vector3 position = new Vector3();
		position.x = gSimulation.dropMinX + (Random.value * (gSimulation.dropMaxX - gSimulation.dropMinX));
		position.y = gSimulation.dropSpawnY;
		position.z = gSimulation.dropMaxZ;
		GameObject ball = (GameObject)Object.Instantiate(Resources.Load("CannonBall"), position, Quaternion.identity);
		Object.Destroy(ball, ballLifeTime);
	}
}

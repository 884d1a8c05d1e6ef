using UnityEngine;
/// <summary>
/// The dev spawner screen's button: picks the item to spawn (a name that cSpawner.GetPrefab
/// knows) and spawns it at random on the table, at its back edge or as a prize, or resets the table.
/// </summary>
public class eDevSpawnClick : MonoBehaviour
{
	public enum Spawn { Random, Edge, Prize, Reset };
	public string item = "Basic";
	public Spawn spawn;

	void OnClick()
	{
		cDevSpawner.nextSpawn = cSpawner.GetPrefab(item);
		if (spawn == Spawn.Random) cDevSpawner.RandomSpawn();
		else if (spawn == Spawn.Edge) cDevSpawner.EdgeSpawn();
		else if (spawn == Spawn.Prize) cDevSpawner.PrizeSpawn();
		else cDevSpawner.ResetTable();
	}
}

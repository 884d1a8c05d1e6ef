using UnityEngine;
/// <summary>
/// The dev spawner screen's buttons: one picks the item to spawn (a name that cSpawner.GetPrefab
/// knows); the others spawn the picked item at random on the table, at its back edge or as a
/// prize, or reset the table.
/// </summary>
public class eDevSpawnClick : MonoBehaviour
{
	public enum Spawn { Pick, Random, Edge, Prize, Reset };
	public string item;
	public Spawn spawn;

	void OnClick()
	{
		if (spawn == Spawn.Pick) cDevSpawner.nextSpawn = cSpawner.GetPrefab(item);
		else if (spawn == Spawn.Random) cDevSpawner.RandomSpawn();
		else if (spawn == Spawn.Edge) cDevSpawner.EdgeSpawn();
		else if (spawn == Spawn.Prize) cDevSpawner.PrizeSpawn();
		else cDevSpawner.ResetTable();
	}
}

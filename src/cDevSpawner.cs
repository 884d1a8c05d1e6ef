/*
 * Spawns a chosen prefab onto the play table on demand and resets the table. OnOpen caches the
 * inactive-references component and hides the loading view. Each spawn method does nothing until
 * nextSpawn is set, then hands that prefab to cSpawner.
 */
using UnityEngine;

public static class cDevSpawner 
{
	public static pInactiveReferences coinRefData;
	
	public static GameObject nextSpawn;

	public static void OnOpen(){
		coinRefData = GameObject.Find ("InactiveReferences").GetComponent<pInactiveReferences>();	
		Resources.UnloadUnusedAssets();
		cLoadingView.Hide ();
	}
	
	public static void OnClose(){
		coinRefData = null;
	}
	
	public static void RandomSpawn(){
		if (nextSpawn == null)
			return;
		cSpawner.TableSpawn(nextSpawn);
	}
	
	public static void EdgeSpawn(){
		if (nextSpawn == null)
			return;
		Vector3 spawnPos = new Vector3();
		spawnPos.y = 2;
		spawnPos.z = 4.8f;
		// The x position runs from -4.4 when Random.value is 0 to -1.3 when it is 1. For example,
		// a value of 0.5 gives -2.85, while y and z stay fixed along the far edge.
		spawnPos.x = -4.4f + 3.1f * Random.value;
		cSpawner.DoSpawn(nextSpawn, spawnPos, nextSpawn.transform.rotation, false);
	}
	
	public static void PrizeSpawn(){
		if (nextSpawn == null)
			return;
		cSpawner.DoPrizeSpawn(nextSpawn, false);
	}

	public static void ResetTable(){
		// Destroys the items of the table that is played and empties its list, before the default
		// table is spawned.
		System.Collections.Generic.List<mTableInstance> tableItems = cTable.IsOceanTable() ? gSimulation.tableItems_Ocean : gSimulation.tableItems_Jungle;
		foreach (mTableInstance instance in tableItems) {
			Object.Destroy(instance.instance);
		}
		tableItems.Clear();
		cSpawner.SpawnDefaultTable();
	}
}

/*
 * On click, asks cSpawner to spawn a prize.
 */
using UnityEngine;


public class eTempPrizeSpawn : MonoBehaviour {

	void OnClick()
	{
		cSpawner.SpawnPrize();
	}
}

/*
 * Scene-assigned references: prizes by EventType, atlases by EventRewardType, one particle prefab.
 */
using UnityEngine;

public class eventsRefs : MonoBehaviour
{
	public GameObject[] eventTablePrizes;
	public GameObject eventParticles;
	public UIAtlas[] referanceAtleses;
}

using UnityEngine;

/// <summary>
/// Holds the three firework effects (purple, red, yellow) for the table, the quest card and the
/// slot machine, under "FireworksReferences".
/// </summary>
public class pFireworksReferences : MonoBehaviour
{
	public GameObject purpleFireworks;
	public GameObject redFireworks;
	public GameObject yellowFireworks;
	public GameObject purpleFireworksQuest;
	public GameObject redFireworksQuest;
	public GameObject yellowFireworksQuest;
	public GameObject purpleFireworksSlot;
	public GameObject redFireworksSlot;
	public GameObject yellowFireworksSlot;
}

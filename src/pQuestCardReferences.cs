using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the cells of a quest card prefab, in card order.
/// </summary>
public class pQuestCardReferences : MonoBehaviour
{
	public List<GameObject> cellsList;
}

using UnityEngine;

/// <summary>
/// A live object on the table and the prefab it came from.
/// </summary>
public class mTableInstance
{
	public string prefabName;

	public GameObject instance;

	public string tag;
}

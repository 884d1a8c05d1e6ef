using UnityEngine;

/// <summary>
/// One saved object on the table: its prefab name, position and rotation.
/// </summary>
public class mTableItemState
{
	public string prefabName;

	public float posX;
	public float posY;
	public float posZ;

	public float rotX;
	public float rotY;
	public float rotZ;
	public float rotW;

	public Vector3 GetPosition()
	{
		return new Vector3(posX, posY, posZ);
	}

	public Quaternion GetRotation()
	{
		return new Quaternion(rotX, rotY, rotZ, rotW);
	}
}

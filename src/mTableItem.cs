/// <summary>
/// One object on the table in the old XML save and in the default table resource.
/// </summary>
public class mTableItem
{
	public string prefabName;

	public float posX;
	public float posY;
	public float posZ;

	public float rotX;
	public float rotY;
	public float rotZ;
	public float rotW;
}

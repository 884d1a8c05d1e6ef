/// <summary>
/// Two environments with explicit values 1 and 2, so zero names neither.
/// </summary>
public enum BuildEnvironment
{
	Live = 1,
	Staging = 2
}

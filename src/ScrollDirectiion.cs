/// <summary>
/// Two scroll directions: Left is zero and Right is one.
/// </summary>
public enum ScrollDirectiion
{
	Left,
	Right
}

/// <summary>
/// Two update kinds: tAdd is 1 and tRemove is 2, so zero names neither.
/// </summary>
public enum UpdationType
{
	tAdd = 1,
	tRemove
}

/// <summary>
/// Plain data holder pairing an int count with a float timestamp.
/// </summary>
public class mMultiSpawnBlitz
{
    public int count;

    public float lastStamp;
}

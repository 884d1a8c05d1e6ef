/// <summary>
/// Three integers that pair an id with a color and a required count.
/// </summary>
public struct mPoolPrize
{
    public int id;
    public int color;
    public int requiredCount;
}

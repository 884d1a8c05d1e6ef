/// <summary>
/// Three bundle kinds with implicit values zero to two, in declared order.
/// </summary>
public enum BundleType
{
    iBundle,
    eBundle,
    bBundle
}

/// <summary>
/// Three slot states in declared order, with none as the zero default.
/// </summary>
public enum SlotState
{
    none,
    researching,
    maxed
}

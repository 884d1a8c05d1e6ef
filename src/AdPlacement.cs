/// <summary>
/// Seven placement values, numbered from zero in the order they are declared.
/// </summary>
public enum AdPlacement
{
	Store,
	GetMore,
	HUD,
	SpinUI,
	SlotUI,
	GetMoreHUD,
	Fairy
}

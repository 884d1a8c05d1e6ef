/// <summary>
/// Each member's value matches the number in its name: 200, 500 and 1200.
/// </summary>
public enum IAPGoldbars
{
	IAPGoldbars_v200 = 200,
	IAPGoldbars_v500 = 500,
	IAPGoldbars_v1200 = 1200,
}

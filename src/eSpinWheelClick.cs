using UnityEngine;
/// <summary>
/// The grand wheel's spin button: spins the wheel for a token, or offers more tokens when none
/// are left.
/// </summary>
public class eSpinWheelClick : MonoBehaviour
{
	void OnClick()
	{
		cWheel.DoSpin();
	}
}

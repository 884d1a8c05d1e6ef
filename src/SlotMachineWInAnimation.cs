using UnityEngine;

/// <summary>
/// The slot machine's win title: its two boxes blink while the title is shown.
/// </summary>
public class SlotMachineWInAnimation : MonoBehaviour
{
	const float kBlinkInterval = 0.3f;

	public UISprite winBoxLeft;
	public UISprite winBoxRight;

	void OnEnable()
	{
		InvokeRepeating("Blink", kBlinkInterval, kBlinkInterval);
	}

	void OnDisable()
	{
		CancelInvoke("Blink");
	}

	void Blink()
	{
		winBoxLeft.enabled = !winBoxLeft.enabled;
		winBoxRight.enabled = winBoxLeft.enabled;
	}

	/// <summary>
	/// Stops the blinking and shows both boxes.
	/// </summary>
	public void resetStates()
	{
		CancelInvoke("Blink");
		winBoxLeft.enabled = true;
		winBoxRight.enabled = true;
	}
}

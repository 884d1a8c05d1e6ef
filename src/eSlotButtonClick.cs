using UnityEngine;
/// <summary>
/// A button of the slot machine: the spin (or handle), and the gold bar and bucks bet buttons,
/// each of which raises its bet a step, or first switches the bet to its currency.
/// </summary>
public class eSlotButtonClick : MonoBehaviour
{
	public Button button;

	void OnClick()
	{
		if (button == Button.Spin)
		{
			cSlot.AnimateHandle();
			cSlot.SpinSlots();
		}
		else if (button == Button.BetGoldBars)
		{
			if (cSlot.isGoldBarSelected) cSlot.betGoldFactorIndex++;
			cSlot.UpdateBet();
		}
		else if (button == Button.BetBucks)
		{
			if (!cSlot.isGoldBarSelected) cSlot.betBucksFactorIndex++;
			cSlot.UpdateBetBucks();
		}
	}

	public enum Button
	{
		Spin,
		BetGoldBars,
		BetBucks
	}
}

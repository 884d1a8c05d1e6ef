using UnityEngine;

/// <summary>
/// Which tutorial steps the player has done, one PlayerPrefs flag per step.
/// </summary>
public static class cTutorialData
{
	private const string kStepKey = "kTutorialStep_";
	private const string kKarmaUseStep = "kTutorialKarmaUse";

	public static bool ShouldShowTutorial(TutorialSteps step)
	{
		return PlayerPrefs.GetInt(kStepKey + (int)step, 0) == 0;
	}

	public static void MarkTutorialStepComplete(TutorialSteps step)
	{
		PlayerPrefs.SetInt(kStepKey + (int)step, 1);
	}

	/// <summary>
	/// The player has used a karma power for the first time.
	/// </summary>
	public static void MarkKarmaUseStepCompleted()
	{
		PlayerPrefs.SetInt(kKarmaUseStep, 1);
	}
}

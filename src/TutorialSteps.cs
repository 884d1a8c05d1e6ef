/// <summary>
/// Four tutorial steps numbered from 1, so zero names no step.
/// </summary>
public enum TutorialSteps
{
	tStepTapHere = 1,
	tStepUpcomingPrizeChange,
	tStepMainMenu,
	tStepKarmaPortion
}

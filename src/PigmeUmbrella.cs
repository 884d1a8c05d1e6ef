using UnityEngine;

/// <summary>
/// The pigmy ambush's umbrella: whether it is up and how many seconds it has left. cTable raises
/// it, counts it down and lowers it.
/// </summary>
public class PigmeUmbrella : MonoBehaviour
{
	public static bool isActivated = false;
	public static float umbrellaRemaining = 0f;
}

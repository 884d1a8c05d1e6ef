using UnityEngine;

/// <summary>
/// Holds the game's audio sources, under "AudioReferences": music, sound effects, and the loops
/// that scenes switch on and off (the slot reels, the pygmy umbrella).
/// </summary>
public class pAudioReferences : MonoBehaviour
{
	public AudioSource music;
	public AudioSource effects;
	public GameObject ReelRolling;
	public AudioSource PigmySpinningSound;
}

using UnityEngine;

/// <summary>
/// State of one coin on the table: whether its landing still plays a sound, whether it came from
/// the upper table (long drop), and whether it sits inside the magnet.
/// </summary>
public class pCoinState : MonoBehaviour
{
	public bool canPlaySound;
	public bool playLongDropSound;
	public bool touchingMagnet;
}

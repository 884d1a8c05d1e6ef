/*
 * References to the name label, score label and background sprite of one HUD score row.
 */
using UnityEngine;

public class rHudScoreCell : MonoBehaviour {

    public UILabel name;
    public UILabel score;
    public UISprite bgSprite;
	
}

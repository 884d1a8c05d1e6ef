/*
 * On click, uses SendMessage to tell the hud object to show the HUD, then to hide the lab.
 */
using UnityEngine;

public class eLabBackClick : MonoBehaviour {

	public GameObject hud;
	
	void OnClick() {
        hud.SendMessage("ShowHud", true);
		hud.SendMessage("ShowLab", false);
	}
}

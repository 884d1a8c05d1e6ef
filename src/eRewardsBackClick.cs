/*
 * Sends the hud object messages that show the HUD and hide the rewards.
 */
using UnityEngine;
public class eRewardsBackClick : MonoBehaviour
{
    public GameObject hud;

    void OnClick()
    { 
        hud.SendMessage("ShowHud", true);
        hud.SendMessage("ShowRewards", false);
    }
}

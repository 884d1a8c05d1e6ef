/*
 * Holds a hud GameObject reference, set in the Inspector, alongside an OnClick handler.
 */
using UnityEngine;

public class eRewardsClick : MonoBehaviour
{
    public GameObject hud;
    
    void OnClick()
    {
    }
}

/*
 * Shows a free-shop video, passing along its isSpinReward setting from the Inspector.
 */
using UnityEngine;
public class eWatchVideo : MonoBehaviour
{
    public bool isSpinReward;

    void OnClick()
    {
        cFreeShop.ShowVideo(this.isSpinReward);
    }
}

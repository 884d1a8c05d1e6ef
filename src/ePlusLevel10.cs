/*
 * Raises the player level by increment, 10 by default, then refreshes.
 */
using UnityEngine;

public class ePlusLevel10 : MonoBehaviour {

	public int increment = 10;

    private void OnClick()
    {
        cPlayerEditor.IncPlayerLevel(increment);
        cPlayerEditor.Refresh();

    }
}

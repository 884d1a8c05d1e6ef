using UnityEngine;

/// <summary>
/// sets current table's karma
/// </summary>
public class eSetKarma : MonoBehaviour {

    public int karmaType;

    void OnClick()
    {
        // Sets the karma type first, then reopens the HUD so it reflects the change.
        cTableCurrentKarmas.SetKarmaTypeForCurrentTable(karmaType);
        cHud.OnOpen();
    }
}

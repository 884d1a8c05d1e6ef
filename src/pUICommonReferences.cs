/*
 * Holds Inspector-assigned references to the main HUD objects and two UI reference components.
 */
using UnityEngine;
public class pUICommonReferences : MonoBehaviour
{
    public GameObject uiMainHud;
    public GameObject uiMainHudBlastOuts;
    public rFBUI FBUIRefs;
    public rTournamentLBUI tournamentLBRefs;
}

/*
 * In development builds only, refreshes the player editor and then quits the application.
 */
using UnityEngine;
public class eOtherReset : MonoBehaviour
{
    public void OnClick()
    {
        if (gSimulation.isDevelopmentBuild)
        {
            cPlayerEditor.Refresh();            
            
            Application.Quit();
        }
    }
}

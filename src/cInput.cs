using UnityEngine;

/// <summary>
/// Receives NGUI clicks that land on no widget, because Start registers this object as the
/// fall-through target.
/// </summary>
public class cInput : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		UICamera.fallThrough = gameObject;
	}
	
	public Camera inputCamera;
	
	void OnClick ()
	{	
		// Taps drop coins only while the main menu screen is active; other screens swallow them.
		if(cUI.activeId != cUI.UI.mainMenu){
			return;
		}
		
		Ray ray = inputCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// Only colliders on layer 10 are hit, within 100 units of the camera.
		int mask = (1 << 10);
		if (Physics.Raycast(ray, out hit,100, mask)){
			// just to make sure it's a drop zone intent... Since any other coliders
			// will not respond anyway...

			if(hit.collider.tag =="dropZone" || hit.collider.tag =="dropZonePlate")
			{
				
				Vector3 fallPoint = hit.point;
				//fix plate heights
				if (hit.collider.tag == "smallCoin" && fallPoint.z >-1.7f) return;
				
				if (hit.collider.tag == "dropZonePlate")
				{
					fallPoint.y = gSimulation.dropY;
				}
				else {
					fallPoint.y +=  gSimulation.dropThumbOffsetY;
				}
				
				//small fix for z border (what if I hit right above max limit?)
				
				if (fallPoint.z> gSimulation.dropMaxZ)
				{
					// A tap up to dropZoneAllowedOffset beyond the far edge is clamped back to
					// dropMaxZ; anything further is ignored.
					if (fallPoint.z> gSimulation.dropMaxZ+gSimulation.dropZAllowedOffset)
					{
						return;
					}
					else
					{
						fallPoint.z = gSimulation.dropMaxZ;
						
					}
				}
	
				// The tap hint is hidden even when the drop is then refused for lack of charge or
				// coins.
				cHud.DisableTapHere();
				
				if(gSimulation.limiterCount == 0){
					// Buzz - Limiter empty:
					cHud.BuzzLimiter();
					
					return;
				}
				
				if(cMasterPrefs.Instance.Coins <= 0){
					cHud.BuzzCoinShop();
					
					// The coin dialog appears only when at least 5 charges remain, so an empty
					// purse with charge left buzzes without nagging on every low-charge tap.
					if(gSimulation.limiterCount >= 5){
						cHudDialogs.ShowNeedCoinsDialog();
					}

					return;
				}
				
				if (fallPoint.z< gSimulation.dropMinZ)fallPoint.z = gSimulation.dropMinZ;
				if (fallPoint.x< gSimulation.dropMinX)fallPoint.x = gSimulation.dropMinX;
				if (fallPoint.x> gSimulation.dropMaxX)fallPoint.x = gSimulation.dropMaxX;
				
				// The thumb offset is applied only if it keeps z above dropMinZ; otherwise the
				// clamped z is kept as is.
				if (fallPoint.z - gSimulation.dropThumbOffset> gSimulation.dropMinZ)
				{
					fallPoint.z = fallPoint.z- gSimulation.dropThumbOffset;
				}
				
				
				

				
				//spawn coins:
				cSpawner.DropTapCoin(fallPoint);
				gSimulation.coinsDroppedPerSession++;

				
			}
		}
	}
	
	public GameObject coinPrefab;
	

}

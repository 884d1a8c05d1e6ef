/*
 * Each time this is enabled, it sets the shared particle material's texture to the entry of
 * ParticleTextures at the current event type's enum value.
 */
using UnityEngine;

public class cEventParticleBuilder : MonoBehaviour {
	public Texture[] ParticleTextures;
	public Material particleMat;

	void OnEnable()
	{
		
		SetTexture ();
	}

	public void SetTexture(){
		int eventType = (int)cEventsManager.GetCurrentEventType ();
		particleMat.mainTexture = ParticleTextures [eventType];
	}
}

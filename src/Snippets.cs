/*
 * Collects the names of loaded textures, audio clips and game objects, as found by
 * Resources.FindObjectsOfTypeAll, into numbered lines held in a local string inside each method.
 */
using UnityEngine;

public class Snippets : MonoBehaviour {
	
	
	private void ListLoadedTextures() {
			Object[] objects = Resources.FindObjectsOfTypeAll(typeof(Texture));
			string info = string.Empty;
			
			for (int i = 0; i < objects.Length; i++) {
				if (objects[i].name == string.Empty){
					continue;
				}
				// Numbers come from the array index, so skipped unnamed objects leave gaps in the
				// numbering.
				info += i + ". " + objects[i].name + "\n";

				if (i == 500){
					info = string.Empty;
				}
            }
	}
	
	
	private void ListLoadedAudio() {
			Object[] objects = Resources.FindObjectsOfTypeAll(typeof(AudioClip));
			string info = string.Empty;
			for (int i = 0; i < objects.Length; i++) {
				if (objects[i].name == string.Empty){
					continue;
				}
				info += i + ". " + objects[i].name + "\n";
			}
	}
	
	private void ListLoadedGameObjects() {
			Object[] objects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
			string info = string.Empty;
			for (int i = 0; i < objects.Length; i++) {
				if (objects[i].name == string.Empty){
					continue;
				}
				info += i + ". " + objects[i].name + "\n";
				
			}
	}
	
	
	
}

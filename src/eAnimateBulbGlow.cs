/*
 * Each frame picks the bulb's shader by coin-score parity: even scores get Transparent/Diffuse,
 * odd scores the self-illuminated shader.
 */
using UnityEngine;

public class eAnimateBulbGlow : MonoBehaviour {

	public Renderer rend;

	void Start () {
	}
	
	void Update () {
		if(cMasterPrefs.Instance.CoinScore%2==0){
			rend.material.shader = Shader.Find("Transparent/Diffuse");
		}else{
			rend.material.shader = Shader.Find("Self-Illumin/Bumped Diffuse");
		}
	}
}

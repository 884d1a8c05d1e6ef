/*
 * On Awake, passes this object to cCoinLab.OnOpen, once per component instance.
 */
using UnityEngine;

public class eCoinLabSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cCoinLab.OnOpen( gameObject );
	}
}

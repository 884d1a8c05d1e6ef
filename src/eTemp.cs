/*
 * A click handler whose body is empty, so clicking changes nothing.
 */
using UnityEngine;

public class eTemp : MonoBehaviour {

	public void OnClick()
	{

	}

}

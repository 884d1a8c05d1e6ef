/*
 * Component whose FixedUpdate body is empty, so it does nothing during physics steps.
 */
using UnityEngine;


public class TestRigid : MonoBehaviour
{

	void FixedUpdate () 
	{	
	}
}

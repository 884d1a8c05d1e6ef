// Stand-in for NGUI 2.x UIButtonMessage: a button's tap sends functionName to target, with the
// button as the argument (a handler without a parameter takes it without one).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Stand-in for NGUI 2.x UICamera: the event camera. The player delivers taps (OnClick by
// SendMessage); taps that hit no widget go to fallThrough.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject fallThrough;

	public LayerMask eventReceiverMask = -1;
	public bool useTouch = true;
}

// Stand-in for NGUI 2.x UIDragCamera: on a scroll cell, names the draggable camera it drags.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}

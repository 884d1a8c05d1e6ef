// Stand-in for NGUI 2.x UIDraggableCamera: a camera that drags scroll. Only referenced here.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
}

// Stand-in for NGUI 2.x UIPanel: the widget container. Only referenced here.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}

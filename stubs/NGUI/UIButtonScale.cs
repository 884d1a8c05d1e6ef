// Stand-in for NGUI 2.x UIButtonScale: a button's press scale effect. Only looked up here.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}

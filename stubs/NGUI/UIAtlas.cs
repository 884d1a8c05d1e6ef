// Stand-in for NGUI 2.x UIAtlas: a sprite sheet asset. Only referenced and assigned here.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

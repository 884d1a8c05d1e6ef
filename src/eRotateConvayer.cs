using UnityEngine;
/// <summary>
/// Scrolls the conveyor texture along v by 0.1 per second.
/// </summary>
public class eRotateConvayer : MonoBehaviour {

    private Vector2 offset = Vector2.zero;
    private float speed = 0.1f;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        // The modulo keeps the offset in 0..1 so the float never grows without bound.
        offset.y = (offset.y + (speed * Time.deltaTime)) % 1f;
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}

/*
 * Sways a balloon by tilting it one way and back, over and over. Start picks one of four
 * directions. Update tilts away at a random speed until a rotation component passes a limit, then
 * tilts back until that component crosses zero, snaps to identity and picks a new direction.
 * playForwad tells which half of the swing is running.
 */
using System;
using UnityEngine;
public class moveBaloons : MonoBehaviour
{

    /// <summary>
    /// After SelectRandomDirection exactly one of these is true, so one block below acts for each
    /// swing.
    /// </summary>
    private bool isLeft, isRight, isBack, isForward;
    /// <summary>
    /// True while tilting away from rest, false while returning.
    /// </summary>
    private bool playForwad = true;

    // Use this for initialization
    void Start ()
    {
        SelectRandomDirection ();
    }

    // Update is called once per frame
    void Update ()
    {
        if (isBack)
        {            
            if (playForwad)
            {
                // Speed is rolled again each frame between 1 and 2.5 degrees per second, so the
                // swing speed jitters rather than staying fixed.
                float speed = UnityEngine.Random.Range (1f, 2.5f);
                transform.Rotate (Vector3.back * Time.deltaTime * speed);
                // Compares the quaternion's z component, not an angle, with the limit; rotating
                // about back drives that component negative.
                if (transform.rotation.z < -0.013888889f)
                {
                    playForwad = false;
                }
            }
            else if (!playForwad)
            {
                if (transform.rotation.z < 0)
                {
                    float speed = UnityEngine.Random.Range(1f, 2.5f);
                    transform.Rotate (Vector3.forward * Time.deltaTime * speed);
                    if (transform.rotation.z >= 0f)
                    {
                        // A later block in this Update may begin the new direction in the same
                        // frame, because the flags change before that block is checked.
                        SelectRandomDirection ();
                        playForwad = true;
                        // Setting the world rotation to identity clears any drift, so every swing
                        // starts from an unrotated pose.
                        gameObject.transform.rotation = Quaternion.identity;
                    }
                }
            }
        }

        // Mirror of the back case: it rotates about forward so z goes positive, then returns.
        if (isForward)
        {
            if (playForwad)
            {
                float speed = UnityEngine.Random.Range(1f, 2.5f);
                transform.Rotate (Vector3.forward * Time.deltaTime * speed);
                if (transform.rotation.z > 0.013888889f)
                {
                    playForwad = false;
                }
            }
            else if (!playForwad)
            {
                if (transform.rotation.z > 0)
                {
                    float speed = UnityEngine.Random.Range(1f, 2.5f);
                    transform.Rotate (Vector3.back * Time.deltaTime * speed);
                    if (transform.rotation.z <= 0f)
                    {
                        SelectRandomDirection ();
                        playForwad = true;
                        gameObject.transform.rotation = Quaternion.identity;
                    }
                }
            }
        }

        // The left and right cases do the same with the x component, tilting about the x axis.
        if (isLeft)
        {
            if (playForwad)
            {
                float speed = UnityEngine.Random.Range(1f, 2.5f);
                transform.Rotate (Vector3.left * Time.deltaTime * speed);
                if (transform.rotation.x < -0.013888889f)
                {
                    playForwad = false;
                }
            }
            else if (!playForwad)
            {
                if (transform.rotation.x < 0)
                {
                    float speed = UnityEngine.Random.Range(1f, 2.5f);
                    transform.Rotate (Vector3.right * Time.deltaTime * speed);
                    if (transform.rotation.x >= 0f)
                    {
                        SelectRandomDirection ();
                        playForwad = true;
                        gameObject.transform.rotation = Quaternion.identity;
                    }
                }
            }
        }

        if (isRight)
        {
            if (playForwad)
            {
                float speed = UnityEngine.Random.Range(1f, 2.5f);
                transform.Rotate (Vector3.right * Time.deltaTime * speed);
                if (transform.rotation.x > 0.013888889f)
                {
                    playForwad = false;
                }
            }
            else if (!playForwad)
            {
                if (transform.rotation.x > 0)
                {
                    float speed = UnityEngine.Random.Range(1f, 2.5f);
                    transform.Rotate (Vector3.left * Time.deltaTime * speed);
                    if (transform.rotation.x <= 0f)
                    {
                        SelectRandomDirection ();
                        playForwad = true;
                        gameObject.transform.rotation = Quaternion.identity;
                    }
                }
            }
        }
    }

    private void SelectRandomDirection()
    {
        // The integer Range excludes its max, so this yields 1 to 4 and every value sets exactly
        // one flag.
        int randomNum = UnityEngine.Random.Range(1,5);
        isBack = false;
        isLeft = false;
        isRight = false;
        isForward = false;
        if(randomNum == 1)
        {
            isBack = true;
        }
        else if(randomNum == 2)
        {
            isForward = true;
        }
        else if(randomNum == 3)
        {
            isLeft = true;
        }
        else if(randomNum == 4)
        {
            isRight = true;
        }
    }
}

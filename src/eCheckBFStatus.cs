/*
 * Sets up a login prompt button from the cFBStateManager login state each time the object is
 * enabled. When the user is logged out, it turns on the button's tween and collider and starts a
 * loop that cycles three captions. When the user is logged in, it parks the button at a fixed
 * local position and turns off its collider so it cannot be clicked.
 */
using System;
using UnityEngine;
using System.Collections;

public class eCheckBFStatus : MonoBehaviour
{
    private string[] textOnButton = { "Play\n\nWith\n\nFriends", "Save\n\nYour\n\nScores", "Double\n\nYour\n\nRewards" };
    int textIndex = 0;
    public UILabel btnText;      

    void OnEnable()
    {
        if (!cFBStateManager.IsUserLoggedIn())
        {
            this.gameObject.GetComponent<TweenPosition>().enabled = true;
            this.gameObject.GetComponent<BoxCollider>().enabled = true; 
            StartCoroutine(ShowTextOnButton());
        }
        else
        {            
           // The Vector2 becomes a position with z 0.
           this.gameObject.transform.localPosition = new Vector2(90.0f,114);
           this.gameObject.GetComponent<BoxCollider>().enabled = false;
        }      
    }

    IEnumerator ShowTextOnButton()
    {
        PlayTween(true);
        yield return new WaitForSeconds(0.5f);
        // textIndex % 3 cycles through the captions; a textIndex of 4 picks the second caption.
        btnText.text = textOnButton[textIndex % 3];
        // The caption is swapped 0.5 s after the forward tween starts, and the reverse tween
        // starts 0.5 s after that.
        yield return new WaitForSeconds(0.5f);
        PlayTween(false);
        // The caption holds for 30 seconds before textIndex advances and the next cycle starts.
        yield return new WaitForSeconds(30.0f);
        textIndex++;
        StartCoroutine(ShowTextOnButton());
    }

    void PlayTween(bool forward)
    {
        btnText.GetComponent<TweenAlpha>().enabled = true;
        btnText.GetComponent<TweenAlpha>().Play(forward);
    }
    
}

/*
 * Turns a dropped gift box into a prize. The first collision plays a sound, and 0.5 s later a
 * shake animation starts while the box loses its child's collider and its Rigidbody. A prize
 * spawns at the box's position 0.8 s after that. Once the shake stops, Update plays a TweenScale,
 * and TweenFinish destroys the box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eGiftBoxAnimation: MonoBehaviour
{ 
    bool animationOn = false;
    bool isCollision = false;
    List<GameObject> childsOfGameobject = new List<GameObject>();

    void OnCollisionEnter(Collision collision)
    {   if (!isCollision)
        {
        cAudio.PlaySound(cAudio.Sound.dropBox);
        StartCoroutine("PlayAnimation");
        // isCollision makes every later collision ignored, so the sound and the prize happen only
        // once.
        isCollision = true;
        }
    }
    void Update()//sets scale 1 back when animation hide
    {
        // Runs each frame once animationOn is set and the shake has ended, playing the tween until
        // TweenFinish clears the flag.
        if (!this.GetComponent<Animation>().isPlaying && animationOn)
        {
            this.gameObject.GetComponent<TweenScale>().Play(true);
        }
    }
    IEnumerator PlayAnimation()
    {
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<Animation>().Play();//plays shake animation      
        	this.gameObject.transform.GetChild(0).GetComponent<MeshCollider> ().enabled = false;

        //disables collider
        Destroy(this.gameObject.GetComponent<Rigidbody>());//rigidbody disabled

        animationOn = true;                                      
        StartCoroutine("AddPrize");//add prize on the gift box
    }

    IEnumerator AddPrize()
    {      
        yield return new WaitForSeconds(0.8f);
        cBanker.doRecordCoins = true;
        // The prize appears 0.5 + 0.8 = 1.3 s after the first collision.
        cSpawner.AddPrize(this.gameObject.transform.position, false, null);
    }

    /// <summary>
    /// Collects the box, each direct child, and the first child of any child that has children;
    /// deeper or extra grandchildren are left out.
    /// </summary>
    List<GameObject> GetAllBoxComponents(GameObject box)
    {
        List<GameObject> objectsInOne = new List<GameObject>();
        objectsInOne.Add(box);
        foreach (Transform child in box.transform)
        {
            objectsInOne.Add(child.gameObject);
            if (child.childCount > 0)
            {               
                objectsInOne.Add(child.GetChild(0).gameObject);
            }
        }
        return objectsInOne;
    }
    public void TweenFinish()
    {
        animationOn = false;
        Destroy(this.gameObject);
    }
}

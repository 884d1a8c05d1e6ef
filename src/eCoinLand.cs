/*
 * Plays a landing sound for a coin from its first collisions, then removes itself. A contact with
 * y above 0 counts as a high hit. The first high hit plays preDrop and sets playLongDropSound. A
 * later low hit then plays the long drop, while a coin that lands low without that flag plays the
 * short drop.
 */
using UnityEngine;

public class eCoinLand : MonoBehaviour
{

    void OnCollisionEnter(Collision collision)
    {
        pCoinState coin = this.gameObject.GetComponent<pCoinState>();
        if (coin == null || !coin.canPlaySound)
        {
            return;
        }

        bool isHighCoin = false;
        if (collision.contacts[0].point.y > 0.0f)
        {
            isHighCoin = true;
        }

        if (isHighCoin && !coin.playLongDropSound)
        {
            cAudio.PlaySound(cAudio.Sound.preDrop);
            //for high drop coins we play one sound when they come from pseudo table to real drop table
            coin.playLongDropSound = true;
        }
        else if(!isHighCoin && coin.playLongDropSound)
        {         
            cAudio.PlaySound(cAudio.Sound.coinDropLong);
            // Clearing canPlaySound and removing this component ends all further landing sounds
            // for this coin.
            coin.canPlaySound = false;            
            Destroy(gameObject.GetComponent<eCoinLand>());
        }
        else if (!isHighCoin)
        {
            cAudio.PlaySound(cAudio.Sound.coinDropShort);
            coin.canPlaySound = false;           
            Destroy(gameObject.GetComponent<eCoinLand>());
        }     
    }
}

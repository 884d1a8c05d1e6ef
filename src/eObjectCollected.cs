/*
 * Collects objects that fall into this trigger. Each one is identified by its tag, credited to the
 * banker with a percent taken from where it meets this collider along x, and usually destroyed.
 * Prizes follow their own path: a guard flag stops double credit, the real prize is destroyed, and
 * a floating copy is spawned from prefabs cached in Awake. All other tags share a common tail that
 * updates the special-coin count, destroys the object unless it is a fence or trophy, and
 * refreshes the spin token HUD.
 */
using UnityEngine;
public class eObjectCollected : MonoBehaviour
{
    /// <summary>
    /// Prefab holder found once in Awake; it supplies the potion and prize copies spawned on
    /// collection.
    /// </summary>
    private pInactiveReferences inactiveRefs;

    void Awake()
    {
        // GameObject.Find only sees active objects, so an object named InactiveReferences must be
        // active in the scene when this Awake runs.
        inactiveRefs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == null) //null is triggered if obj is disabled 
        {
            return;
        }

        Vector3 closestPoint = GetComponent<Collider>().ClosestPointOnBounds (other.transform.position);
        // Percent is 1 at this collider's min x edge and 0 at its max x edge. Example: min x -5,
        // width 10 and closest point x 0 give 1 - 5/10 = 0.5.
        float percent = 1 - (closestPoint.x - GetComponent<Collider>().bounds.min.x) / GetComponent<Collider>().bounds.size.x;
        if (other.gameObject.tag == "smallCoin" || other.gameObject.tag == "burntCoin")
        {
            cBanker.CollectCoin (percent);
            cAudio.PlaySound (cAudio.Sound.coinCollect);
        }
        else if (other.gameObject.tag == "coin25")
        {
            cBanker.CollectCoin25(percent);
            cAudio.PlaySound (cAudio.Sound.applause);
        }
        else if (other.gameObject.tag == "potion")
        {
            // The floating copy uses the collected object's local x and z with a fixed height of
            // -1.69; the original is destroyed in the common tail.
            Vector3 pos = new Vector3(other.transform.localPosition.x, -1.69f, other.transform.localPosition.z);
            GameObject floatingPotion = (GameObject)Instantiate(inactiveRefs.potion, pos, other.transform.rotation);
            floatingPotion.gameObject.GetComponent<PrizeFloatAway>().enabled = true;
            cBanker.CollectPotion (percent);

            cAudio.PlaySound (cAudio.Sound.applause);

            cLeaderboards.ValidateInstantKarmaBankedAchievement();
        }
        else if (other.gameObject.tag == "bonusCoin")
        {
            cBanker.CollectBonusCoin (percent);    
            cHud.UpdateQuestBtnCounter();
        }
        else if (other.gameObject.tag == "premiumCoin")
        {
            cBanker.CollectPremiumCoin(percent);   
            cHud.UpdateQuestBtnCounter();
        }
        else if (other.gameObject.tag == "xpCoin")
        {
            cBanker.CollectXPCoin(percent);   
        }
        else if (other.gameObject.tag == "karmaCoin")
        {
            cBanker.CollectKarmaCoin(percent);
        }
        else if (other.gameObject.tag == "prizeCoin")
        {
            cBanker.CollectPrizeCoin(percent);
        }
        else if (other.gameObject.tag == "blitzCoin")
        {
            cBanker.CollectBlitzCoin (percent);
        }	
        else if (other.gameObject.tag == "jokerCoin")
        {
            cBanker.CollectJokerCoin (percent);
        }
        else if (other.gameObject.tag == "prize")
        {
            // ignoreTrigger is set on first contact, so a second trigger from the same prize, such
            // as from its extra collider, returns here without crediting twice.
            pOriginalPrizeState prizeRef = other.gameObject.GetComponent<pOriginalPrizeState>(); //A ghost colllder - see prefab - avoids issues when fast moving towards the lace
            if (prizeRef.ignoreTrigger) return;
            prizeRef.ignoreTrigger = true;

            cAudio.PlaySound (cAudio.Sound.applause);

            other.gameObject.GetComponent<PrizeFloatAway>().enabled = true;
            cBanker.CollectPrize (prizeRef.id, prizeRef.color, percent);

            //create a dummy prize that stays on the table
            Vector3 prizePos = new Vector3(other.transform.localPosition.x, -1.6f, other.transform.localPosition.z);
            SpawnDummyPrize (prizeRef.id, prizeRef.color, prizePos, other.transform.rotation);
            // The prize is destroyed here and the method returns. Prizes therefore skip the
            // special-coin check, the common destroy and the spin token HUD refresh below.
            Destroy (other.gameObject);

            //remember the total prizes collected during OceanTable Session
            if (cTable.IsOceanTable())
            {
                cMasterPrefs.Instance.TotalPrizesOceanTable++;                
            }

            //validate if any local leaderboarad is applicable to this water
            cLeaderboards.ValidatePrizeAchievement();

            cHud.UpdateQuestBtnCounter();
            return;
        }
        else if (other.gameObject.tag == "portalCoin")
        {
            cBanker.CollectPortalCoin (percent);
        }
        else if (other.gameObject.tag == "cometCoin")
        {
            cBanker.CollectCometCoin (percent);
        }
        else if (other.gameObject.tag == "spinToken")
        {
            //collect spin token coin
            cBanker.CollectSpinToken(percent);
            // Keeps the simulation's count of spin tokens on the table in step with the tokens
            // collected.
            gSimulation.spinTokenCount--;
        }
        else if (other.gameObject.tag == "trophy")
        {
            cAudio.PlaySound(cAudio.Sound.applause);
            // Trophies get the float-away effect and are excluded from the destroy below, so the
            // object stays in the scene.
            other.gameObject.GetComponent<PrizeFloatAway>().enabled = true;
            cBanker.CollectTrophy();
        }
        else if (other.gameObject.tag == "EventPrefab")
        {
            cEventsManager.HideEventParticlesInScene();
            cHudDialogs.ShowEventRewardsCollectDialog();
            // Destroys the event prefab's parent; the common tail below also destroys the collided
            // object itself.
            Destroy(other.gameObject.transform.parent.gameObject);
        }

        // This runs for every tag except prize. That includes untagged or unknown objects, which
        // are destroyed below unless they are tagged jungleFence or trophy.
        if(cSpawner.isSpecialCoin(other.gameObject.tag))
        {
            gSimulation.tableSpecialCoinCount--;
        }

        if (other.gameObject.tag != "jungleFence" &&
			other.gameObject.tag != "trophy")
        {
            Destroy (other.gameObject);
        }

        cHud.UpdateSpinTokenOnHud();
    }

    /// <summary>
    /// Spawns a floating copy of the collected prize. prizeId must be 1 to 10, which picks one
    /// prefab array, and color must be a valid index into that array.
    /// </summary>
    private void SpawnDummyPrize (int prizeId, int color, Vector3 position, Quaternion rotation)
    {
        GameObject dummyPrize = null;

        if (prizeId == 1)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeOne [color], position, rotation);
        }
        else if (prizeId == 2)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeTwo [color], position, rotation);
        }
        else if (prizeId == 3)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeThree [color], position, rotation);
        }
        else if (prizeId == 4)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeFour [color], position, rotation);
        }
        else if (prizeId == 5)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeFive [color], position, rotation);
        }
        else if (prizeId == 6)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeSix [color], position, rotation);
        }
        else if (prizeId == 7)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeSeven [color], position, rotation);
        }
        else if (prizeId == 8)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeEight [color], position, rotation);
        }
        else if (prizeId == 9)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeNine [color], position, rotation);
        }
        else if (prizeId == 10)
        {
            dummyPrize = (GameObject) Instantiate (inactiveRefs.prizeTen[color], position, rotation);
        }

        // The copy starts floating away at once, the same as the collected original.
        dummyPrize.gameObject.GetComponent<PrizeFloatAway>().enabled = true;
    }
}

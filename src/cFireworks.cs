/*
 * Runs a timed fireworks show. Initialize must run first to cache the prefab references.
 * StartFireworks picks one of three prefab sets and opens a 12 second window, during which
 * TickFireWorks, called repeatedly, spawns random explosions at random gaps in an area set by the
 * quest or slot flag. StopFireworks restores the default set and clears both flags.
 */
using System;
using UnityEngine;

public static class cFireworks
{
    static GameObject[] explosions = new GameObject[3];
    public static bool isQuestFireWork=false;
    public static bool isSlotFireWork=false;

    static bool doFireworks;
    static float randDelay;
    static float lastStamp;
    static float startTime;
    static pFireworksReferences refs;
    
    public static void Initialize()
    {
        refs = GameObject.Find("FireworksReferences").GetComponent<pFireworksReferences>();
        explosions[0] = refs.purpleFireworks;
        explosions[1] = refs.redFireworks;
        explosions[2] = refs.yellowFireworks;
    }

    public static void StartFireworks()
    {
        // The flags must be set before this call. If both are set, the slot set wins because it is
        // assigned last.
        if (isQuestFireWork)
        {
            explosions[0] = refs.purpleFireworksQuest;
            explosions[1] = refs.redFireworksQuest;
            explosions[2] = refs.yellowFireworksQuest;           
        }

        if (isSlotFireWork)
        {
            explosions[0] = refs.purpleFireworksSlot;
            explosions[1] = refs.redFireworksSlot;
            explosions[2] = refs.yellowFireworksSlot;
        }
        doFireworks = true;
        startTime = Time.time;
    }
    public static void StopFireworks()
    {
        if (isQuestFireWork || isSlotFireWork)
        {
            explosions[0] = refs.purpleFireworks;
            explosions[1] = refs.redFireworks;
            explosions[2] = refs.yellowFireworks;
        }

        isQuestFireWork = false;
        isSlotFireWork = false;
        doFireworks = false;
    }

    public static void TickFireWorks()
    {
        if (doFireworks)
        {
            // The show ends on its own after 12 seconds, but the flags and any swapped prefab set
            // stay until StopFireworks.
            if ((Time.time - startTime) > 12.0f)
            {
                doFireworks = false;
                return;
            }

            // lastStamp is left over from earlier explosions, so the first tick of a new show
            // usually spawns at once.
            if ((Time.time - lastStamp) > randDelay)
            {
                Vector3 pos;
                if (isQuestFireWork)
                {
                    pos = new Vector3(UnityEngine.Random.Range(-1.8f, 1.8f), UnityEngine.Random.Range(-3.5f, 1.4f), -1.5f);
                    // The integer Random.Range excludes its maximum, so the index is 0, 1 or 2.
                    GameObject.Instantiate(explosions[UnityEngine.Random.Range(0, explosions.Length)], pos, Quaternion.Euler(0,0,0));
                }
                else if(isSlotFireWork)
                {
                    pos = new Vector3(UnityEngine.Random.Range(-0.5f, 0.7f), UnityEngine.Random.Range(-0.9f, 0.5f), -1.5f);
                    GameObject.Instantiate(explosions[UnityEngine.Random.Range(0, explosions.Length)], pos, Quaternion.Euler(0, 0, 0));
                }
                else 
                {
                     pos = new Vector3(UnityEngine.Random.Range(-16f, -5f), UnityEngine.Random.Range(-10f, 5f), 0);
                     GameObject.Instantiate(explosions[UnityEngine.Random.Range(0, explosions.Length)], pos, Quaternion.Euler(0, 0, 0));
                }

                cAudio.PlaySound(cAudio.Sound.fireWork);
                // Gaps of 0.2 to 0.8 seconds give roughly 15 to 60 explosions over the 12 second
                // window.
                randDelay = UnityEngine.Random.Range(0.2f, 0.8f);
                lastStamp = Time.time;
            }
        }
    }
}

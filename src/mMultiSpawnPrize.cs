/*
 * Builds a list of prize prefabs for a multi-prize spawn by turning prize ids into prefab
 * references from a pInactiveReferences holder. prefabs must be assigned before loadPrefabs runs;
 * lastStamp and index are stored here but not read by this code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class mMultiSpawnPrize
{
    public float lastStamp;

    public int index;

    public List<GameObject> prizePrefabs = new List<GameObject>();

    public pInactiveReferences prefabs;

    /// <summary>
    /// Appends one prefab per recognised id without clearing the list, so repeated calls accumulate
    /// and duplicate ids add duplicate entries. For example, ids 2, 2, 11 add two prizeTwo entries,
    /// possibly different variants, and nothing for 11, though 11 still draws a random number.
    /// </summary>
    public void loadPrefabs(List<int> prizeIds)
    {
        foreach (int prizeId in prizeIds)
        {
            // The int overload of Random.Range excludes its maximum, giving 0, 1 or 2, so each
            // prize array needs at least three elements; each id draws its own variant.
            int variant = UnityEngine.Random.Range(0, 3);
            if (prizeId == 1)
            {
                this.prizePrefabs.Add(this.prefabs.prizeOne[variant]);
            }
            else if (prizeId == 2)
            {
                this.prizePrefabs.Add(this.prefabs.prizeTwo[variant]);
            }
            else if (prizeId == 3)
            {
                this.prizePrefabs.Add(this.prefabs.prizeThree[variant]);
            }
            else if (prizeId == 4)
            {
                this.prizePrefabs.Add(this.prefabs.prizeFour[variant]);
            }
            else if (prizeId == 5)
            {
                this.prizePrefabs.Add(this.prefabs.prizeFive[variant]);
            }
            else if (prizeId == 6)
            {
                this.prizePrefabs.Add(this.prefabs.prizeSix[variant]);
            }
            else if (prizeId == 7)
            {
                this.prizePrefabs.Add(this.prefabs.prizeSeven[variant]);
            }
            else if (prizeId == 8)
            {
                this.prizePrefabs.Add(this.prefabs.prizeEight[variant]);
            }
            else if (prizeId == 9)
            {
                this.prizePrefabs.Add(this.prefabs.prizeNine[variant]);
            }
            else if (prizeId == 10)
            {
                this.prizePrefabs.Add(this.prefabs.prizeTen[variant]);
            }
        }
    }
}

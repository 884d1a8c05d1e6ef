/*
 * Maps special coin ids to coin prefabs held in a pInactiveReferences instance, which must be
 * assigned before GetPrefab is called. coinIds, lastStamp and index are stored alongside, but
 * GetPrefab reads none of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class mMultiSpawnSpecial
{
    public List<int> coinIds;

    public float lastStamp;

    public int index;

    public pInactiveReferences prefabs;

    /// <summary>
    /// Ids 1 to 9 each select a named prefab, checked in order.
    /// </summary>
    public GameObject GetPrefab(int id)
    {
        if (id == 1)
        {
            return this.prefabs.coinSmall;
        }
        if (id == 2)
        {
            return this.prefabs.coinTypeXP;
        }
        if (id == 3)
        {
            return this.prefabs.coinTypeMagnet;
        }
        if (id == 4)
        {
            return this.prefabs.coinTypeKarma;
        }
        if (id == 5)
        {
            return this.prefabs.coinTypeBlitz;
        }
        if (id == 6)
        {
            return this.prefabs.coinTypeComet;
        }
        if (id == 7)
        {
            return this.prefabs.coinTypeSidePortal;
        }
        if (id == 8)
        {
            return this.prefabs.coinTypePrize;
        }
        if (id == 9)
        {
            return this.prefabs.coinTypePremium;
        }
        // Every other id, including 0, negatives and 10 or more, falls through to the joker coin.
        return this.prefabs.coinTypeJoker;
    }
}

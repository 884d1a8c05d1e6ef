using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000AB0 RID: 2736
public class mMultiSpawnSpecial
{
    // Token: 0x04004D34 RID: 19764
    public List<int> coinIds;

    // Token: 0x04004D35 RID: 19765
    public float lastStamp;

    // Token: 0x04004D36 RID: 19766
    public int index;

    // Token: 0x04004D37 RID: 19767
    public pInactiveReferences prefabs;

    // Token: 0x0600761A RID: 30234 RVA: 0x0066436C File Offset: 0x0066276C
    public GameObject GetPrefab(int id)
    {
        // Maps a special-coin id to its prefab. Ids 1 to 9 each have a fixed prefab.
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
        // Every id that is not 1 to 9, including 0, negative ids and ids above 9, gets the joker
        // prefab. A value that was never mapped still spawns a coin rather than returning null.
        return this.prefabs.coinTypeJoker;
    }
}

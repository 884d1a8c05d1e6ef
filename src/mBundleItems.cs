using UnityEngine;

// Token: 0x02000A96 RID: 2710
public class mBundleItems
{
    // Token: 0x04004CDF RID: 19679
    public int value;

    // Token: 0x04004CE0 RID: 19680
    public mBundleItems.ItemType itemType = mBundleItems.ItemType.potion;

    // Token: 0x02000A97 RID: 2711
    public enum ItemType
    {
        // Token: 0x04004CE2 RID: 19682
        none,

        // Token: 0x04004CE3 RID: 19683
        potion,

        // Token: 0x04004CE4 RID: 19684
        bucks,

        // Token: 0x04004CE5 RID: 19685
        spinToken,

        // Token: 0x04004CE6 RID: 19686
        goldBars
    }
}

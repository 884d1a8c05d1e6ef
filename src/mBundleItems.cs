/*
 * Pairs an int value with an item type that defaults to potion, not none.
 */
using UnityEngine;

public class mBundleItems
{
    public int value;

    public mBundleItems.ItemType itemType = mBundleItems.ItemType.potion;

    public enum ItemType
    {
        none,

        potion,

        bucks,

        spinToken,

        goldBars
    }
}

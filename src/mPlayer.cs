/*
 * Holds one player's state as public fields: tutorial and settings flags, currencies, level and
 * xp, and int levels named for each coin type and powerup. It also holds table items, the dozer
 * position, karma, stored prizes and upgrade slots. It has no methods, so any range or consistency
 * checks must happen in the code that reads or writes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class mPlayer
{
    public bool inTutorialMode;
    public int tutorialId;
    public bool soundOn;
    public bool notificationsOn;
    public int dollars;
    public int coins;
    public int level;
    public int xp;
    public int spinTokens;
    public int levelBonusCoin;
    public int levelXPCoin;
    public int levelMagnetCoin;
    public int levelKarmaCoin;
    public int levelCoinBlitz;
    public int levelCometCoin;
    public int levelSidePortalCoin;
    public int levelPrizeCoin;
    public int levelPremiumCoin;
    public int levelJokerCoin;
    public int levelCoinRegenTime;
    public int levelCoinRegenTotal;
    public int levelPrizeLuck;
    public int levelSpecialCoinLuck;
    public int levelPowerupCoinCage;
    public int levelPowerupCoinQuake;
    public int levelPowerupMegaDozer;
    public int levelPowerupCoinCannon;
    /// <summary>
    /// Has no initializer, so it stays null until something assigns a list.
    /// </summary>
    public List<mTableItem> tableItems;
    public Vector3 dozerPos;
    public float karma;
    public int karmaType;

    /// <summary>
    /// Ten prize arrays of three slots each, the same shape as prizeOne to prizeTen with three
    /// variants in mMultiSpawnPrize.
    /// </summary>
    public mPrizeStored[] prize1 = new mPrizeStored[3];
    public mPrizeStored[] prize2 = new mPrizeStored[3];
    public mPrizeStored[] prize3 = new mPrizeStored[3];
    public mPrizeStored[] prize4 = new mPrizeStored[3];
    public mPrizeStored[] prize5 = new mPrizeStored[3];
    public mPrizeStored[] prize6 = new mPrizeStored[3];
    public mPrizeStored[] prize7 = new mPrizeStored[3];
    public mPrizeStored[] prize8 = new mPrizeStored[3];
    public mPrizeStored[] prize9 = new mPrizeStored[3];
    public mPrizeStored[] prize10 = new mPrizeStored[3];

    /// <summary>
    /// Array sizes are fixed at ten, four and four; indexes past them throw
    /// IndexOutOfRangeException.
    /// </summary>
    public mUpgradeSlot[] coinUpgrades = new mUpgradeSlot[10];
    public mUpgradeSlot[] karmaUpgrades = new mUpgradeSlot[4];
    public mUpgradeSlot[] specialUpgrades = new mUpgradeSlot[4];
    
}

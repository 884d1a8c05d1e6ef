/*
 * Picks the prize shown next in the HUD bar from cPool's pools and saves it for the current table.
 * The two Change methods also mark that table's HUD prize as visible before drawing.
 */
using UnityEngine;

//this class generates the next prize to display in HUD. This prize may be Needed, onBuy or random
public static class cNextBarPrize{
    public static mNextPrize DecideNextRandomPrize() {
        mPoolPrize prize = cPool.GetPrizeFromAllThreePools();
        return SaveNextPrize(prize);
    }

    public static mNextPrize ChangeNextToNeeded() {
        cMasterPrefs.Instance.SetHudPrizeVisible(cMasterPrefs.Instance.TableId, true);

        mPoolPrize prize = cPool.GetPrizeFromNeededPools();
        return SaveNextPrize(prize);
    }

    public static mNextPrize ChangeNextToRandomOnBuy() {
        cMasterPrefs.Instance.SetHudPrizeVisible(cMasterPrefs.Instance.TableId, true);

        mPoolPrize prize = cPool.GetRandomBoughtPrize();
        return SaveNextPrize(prize);
    }

    /// <summary>
    /// Keeps only the id and colour, replacing any earlier saved prize for the table.
    /// </summary>
    static mNextPrize SaveNextPrize(mPoolPrize poolPrize) {
        mNextPrize nextPrize = new mNextPrize();
        nextPrize.prizeId = poolPrize.id;
        nextPrize.prizeColor = poolPrize.color;
        cMasterPrefs.Instance.SetNextPrize(cMasterPrefs.Instance.TableId, nextPrize);
        return nextPrize;
    }

    /// <summary>
    /// Returns the saved prize for the current table, drawing and saving a random one when none is
    /// stored. An id outside 1 to 10 is replaced by id 10 with a default colour, which is saved and
    /// returned.
    /// </summary>
    public static mNextPrize GetNextPrize() {
        mNextPrize nextPrize = cMasterPrefs.Instance.GetNextPrize(cMasterPrefs.Instance.TableId);
        if (nextPrize == null) {
            nextPrize = DecideNextRandomPrize();
        }

        //this should not happen but still
        if (nextPrize.prizeId < 1 || nextPrize.prizeId > 10) {
            //set to instant karma
            return SaveNextPrize(new mPoolPrize() { id = 10 });
        }
        return nextPrize;
    }
}

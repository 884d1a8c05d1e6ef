/*
 * Holds one event egg: its whole and broken objects, its prize id and a broken flag, which start
 * as null, 0 and false.
 */
using UnityEngine;

public class mEventEgg {
	public GameObject NormalEgg;
	public GameObject brokenEgg;
	public int prizeId;
	public bool isBroken;

	public mEventEgg()
	{
		NormalEgg = null;
		brokenEgg = null;
		prizeId = 0;
		isBroken = false;
	}
}

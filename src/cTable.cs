using UnityEngine;

/// <summary>
/// The table in play: which table it is, the dozer's stroke, and the power-ups that the karma
/// meter, a potion or a chip start on it, each running for a time.
/// </summary>
public static class cTable
{
	public static bool isOceanTableEventReward = false;
	public static bool isJungleTableEventReward = false;

	// dozer: moves back and forth along z from where the scene placed it
	private const float dozerStroke = 1.0f;
	private const float megaDozerStroke = 2.0f;
	private const float dozerSpeed = 0.5f;
	private static GameObject dozer;
	private static Vector3 dozerOrigin;

	// seconds a power-up runs at upgrade level 1, and what each further level adds
	private const float powerTime = 10f;
	private const float powerTimePerLevel = 2f;
	private const float cometQuakeTime = 1f;

	// Time.time at which each power-up ends
	private static float megaDozerEnd;
	private static float quakeEnd;
	private static float tornadoEnd;
	private static float monkeyMegaDozerEnd;
	private static float quakeEgyptEnd;
	private static float spiritCallEnd;
	private static float portalEnd;
	private static float pigmeEnd;

	public static void Initialize(GameObject pDozer)
	{
		dozer = pDozer;
		dozerOrigin = dozer.transform.localPosition;

		megaDozerEnd = 0f;
		quakeEnd = 0f;
		tornadoEnd = 0f;
		monkeyMegaDozerEnd = 0f;
		quakeEgyptEnd = 0f;
		spiritCallEnd = 0f;
		portalEnd = 0f;
		gSimulation.collectPortalCoins = false;
		DeactivePigme();

		gTornadoSettings.initialize();
	}

	/// <summary>
	/// Physics tick: strokes the dozer, ends the power-ups whose time is up, regenerates coins and
	/// runs the timed spawns.
	/// </summary>
	public static void Tick()
	{
		float now = Time.time;

		float stroke = (isMegaDozerActive() || isMonkeyMegaDozerActive()) ? megaDozerStroke : dozerStroke;
		Vector3 pos = dozerOrigin;
		pos.z += Mathf.PingPong(now * dozerSpeed * 2f, stroke);
		dozer.transform.localPosition = pos;

		if (gSimulation.collectPortalCoins && now >= portalEnd)
		{
			gSimulation.collectPortalCoins = false;
		}

		if (PigmeUmbrella.isActivated)
		{
			PigmeUmbrella.umbrellaRemaining = pigmeEnd - now;
			if (PigmeUmbrella.umbrellaRemaining <= 0f)
			{
				DeactivePigme();
			}
		}

		// Coins regenerate while playing: one every GetOnlineRegenRate() seconds, up to the regen max.
		if ((now - gSimulation.regenTimerLastUpdateStamp) >= cData.GetOnlineRegenRate())
		{
			gSimulation.regenTimerLastUpdateStamp = now;
			if (cMasterPrefs.Instance.Coins < cData.GetRegenMax())
			{
				cHud.SetCoinText(cData.AddCoins(1).ToString());
			}
		}

		cSpawner.TickSpawns();
	}

	#region tables
	public static bool IsOceanTable()
	{
		return cMasterPrefs.Instance.TableId == gConstants.cOceanTableId;
	}

	public static bool IsJungleTable()
	{
		return cMasterPrefs.Instance.TableId == gConstants.cJungleTableId;
	}
	#endregion

	#region power-ups
	/// <summary>
	/// Run time of a power-up by the player's upgrade level of it (karma upgrade id = karma type).
	/// </summary>
	private static float GetPowerTime(int karmaType)
	{
		return powerTime + powerTimePerLevel * (cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, karmaType) - 1);
	}

	private static mTornado GetTornado(int karmaType)
	{
		int step = Mathf.Clamp(cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, karmaType) - 1, 0, gTornadoSettings.tornadoList.Length - 1);
		return gTornadoSettings.tornadoList[step];
	}

	public static void DoMegaDozer()
	{
		megaDozerEnd = Time.time + GetPowerTime(cKarmas.InstantKarmaMegaDozer);
	}

	public static void DoCoinQuake()
	{
		quakeEnd = Time.time + GetPowerTime(cKarmas.InstantKarmaPangaQuake);
	}

	public static void DoTornado()
	{
		tornadoEnd = Time.time + GetTornado(cKarmas.InstantKarmaTornado).duration;
	}

	public static void DoPigme()
	{
		PigmeUmbrella.isActivated = true;
		PigmeUmbrella.umbrellaRemaining = GetPowerTime(cKarmas.InstantKarmaBallPigme);
		pigmeEnd = Time.time + PigmeUmbrella.umbrellaRemaining;
		if (cMasterPrefs.Instance.AfxSoundOn)
		{
			NGUITools.SetActive(cAudio.references.PigmySpinningSound.gameObject, true);
		}
	}

	public static void DeactivePigme()
	{
		if (PigmeUmbrella.isActivated)
		{
			NGUITools.SetActive(cAudio.references.PigmySpinningSound.gameObject, false);
		}
		PigmeUmbrella.isActivated = false;
		PigmeUmbrella.umbrellaRemaining = 0f;
	}

	public static void DoFence()
	{
		cTableFence.Raise(GetPowerTime(cKarmas.InstantKarmaCandyWalls));
	}

	public static void ActivateAngryMonkeyMegaDozer()
	{
		monkeyMegaDozerEnd = Time.time + GetPowerTime(cKarmas.InstantKarmaMegaDozerMonkey);
	}

	public static void DoCoinQuakeEgypt()
	{
		quakeEgyptEnd = Time.time + GetPowerTime(cKarmas.InstantKarmaEgyptMonkeyDrum);
	}

	public static void DoSpirt()
	{
		spiritCallEnd = Time.time + GetTornado(cKarmas.InstantKarmaCocaCola).duration;
	}

	/// <summary>
	/// A comet landed: the table shakes for a moment.
	/// </summary>
	public static void CometImpact()
	{
		quakeEnd = Mathf.Max(quakeEnd, Time.time + cometQuakeTime);
	}

	/// <summary>
	/// Opens the side portals for the given seconds: coins that fall off the sides are banked.
	/// </summary>
	public static void OpenPortal(float seconds)
	{
		gSimulation.collectPortalCoins = true;
		portalEnd = Mathf.Max(portalEnd, Time.time + seconds);
	}

	public static void PlayPortalFireWork(Vector3 position)
	{
		GameObject fx = (GameObject)Object.Instantiate(Resources.Load("PortalFireWork"), position, Quaternion.identity);
		Object.Destroy(fx, 2f);
	}

	public static bool isShieldActive()
	{
		return cTableShields.remaining > 0;
	}

	public static bool isMegaDozerActive()
	{
		return Time.time < megaDozerEnd;
	}

	public static bool isTornadoActive()
	{
		return Time.time < tornadoEnd;
	}

	public static bool isCannonActive()
	{
		return cTableCannon.shotsLeft > 0;
	}

	public static bool isQuakeOn()
	{
		return Time.time < quakeEnd;
	}

	public static bool isPigmyAmbushActive()
	{
		return PigmeUmbrella.isActivated;
	}

	public static bool isJungleFenceActive()
	{
		return cTableFence.remaining > 0f;
	}

	public static bool isPortalActive()
	{
		return gSimulation.collectPortalCoins;
	}

	public static bool isMonkeyMegaDozerActive()
	{
		return Time.time < monkeyMegaDozerEnd;
	}

	public static bool isCoinQuakeEgyptOn()
	{
		return Time.time < quakeEgyptEnd;
	}

	public static bool isSpiritCallActive()
	{
		return Time.time < spiritCallEnd;
	}
	#endregion
}

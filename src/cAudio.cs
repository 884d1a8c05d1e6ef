using UnityEngine;

/// <summary>
/// Plays the sound effects and picks the music: the table's own track, the event track while an
/// event reward is out on the table, the quest track on the quest screen, and lower music on the
/// slot machine. Clips load from Resources (Sounds/, Music/).
/// </summary>
public static class cAudio
{
	public enum Sound
	{
		coinCollect,
		coinDropShort,
		coinDropLong,
		preDrop,
		dropBox,
		prizeDrop,
		prizeBarFull,
		bonusSpawn,
		specialAppear,
		limiterBuzz,
		levelUp,
		applause,
		fireWork,
		fairyReward,
		coinBuyComplete,
		tutorialProgress,
		upcomingPrizeStart,
		upcomingPrizeEnd,
		InstantKarmaOpen,
		InstantKarmaClose,
		slotWinHigh,
		slotTing,
		rewardUp,
		wheelMega,
		islandOpen,
		cellReveal,
		questUnlock,
		candyWrapperSound,
		candyBiteSound
	}

	// Music volume on the slot machine screen, where the reels and wins play over it.
	const float kSlotMusicVolume = 0.3f;

	public static pAudioReferences references;

	static bool onQuestScene;
	static bool onSlotScene;

	/// <summary>
	/// The audio sources live on "AudioReferences" in the start scene and stay for the whole run.
	/// </summary>
	public static void Initialize()
	{
		references = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
		Object.DontDestroyOnLoad(references.gameObject);
		references.music.loop = true;
		onQuestScene = false;
		onSlotScene = false;
	}

	public static void PlaySound(Sound sound)
	{
		if (!cMasterPrefs.Instance.AfxSoundOn)
			return;
		references.effects.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + sound));
	}

	public static void StopSound()
	{
		references.effects.Stop();
	}

	/// <summary>
	/// Starts the track that fits the screen and table, or stops the music when it is off.
	/// </summary>
	public static void UpdateMusic()
	{
		AudioSource music = references.music;
		AudioClip track = Resources.Load<AudioClip>("Music/" + MusicTrack());
		music.volume = onSlotScene ? kSlotMusicVolume : 1.0f;
		if (!cOptions.musicOn)
		{
			music.Stop();
			return;
		}
		if (music.clip != track || !music.isPlaying)
		{
			music.clip = track;
			music.Play();
		}
	}

	static string MusicTrack()
	{
		if (onQuestScene)
			return "quest";
		if (cTable.IsJungleTable())
			return cTable.isJungleTableEventReward ? "event" : "jungle";
		return cTable.isOceanTableEventReward ? "event" : "ocean";
	}

	public static void UpdateMusicOnQuestScene(bool isOnQuestScene)
	{
		onQuestScene = isOnQuestScene;
		UpdateMusic();
	}

	public static void UpdateMusicVolumeSlotScene(bool isOnSlotScene)
	{
		onSlotScene = isOnSlotScene;
		UpdateMusic();
	}
}

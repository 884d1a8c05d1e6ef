/*
 * Works out which seasonal event and which sale window contain today's date, using the dates in
 * cEventSettings, and turns the result into HUD sprites, dialogue text, atlases, prize prefabs and
 * countdown end times. Every lookup calls GetCurrentEventType or GetCurrentEventSaleType again, so
 * results follow the clock and nothing about the active event is cached. The EventType value is
 * used as an index into the name arrays and eventRefs.eventTablePrizes, while EventRewardType
 * indexes eventRefs.referanceAtleses. InitializeEvents must run first so that eventRefs is set
 * before prizes, atlases or particles are used. Particle display is reference-counted across Show
 * and Hide calls.
 */
using UnityEngine;
using System;
using Debug = DebugUtility.Debug;


public static class cEventsManager
{
	//////Event
	public const string kTagEvent						= "EventPrefab";			// Points to prefab
	/// <summary>
	/// Holds the prize prefab most recently chosen by SpawnEventReward; it is null if no event was
	/// active at that moment.
	/// </summary>
	public static GameObject eventPrefab;

	/// <summary>
	/// Set by InitializeEvents; GetEventGameObject, GetCurrentEventPrizeName,
	/// GetReferenceAtlasForCurrentEvent and ShowEventParticlesInScene read it without a null check.
	/// </summary>
	public static eventsRefs eventRefs = null;
	static bool _eventDisabled							= false;
	/// <summary>
	/// Single scene copy of eventRefs.eventParticles, created on the first show and afterwards only
	/// toggled active or inactive.
	/// </summary>
	static GameObject eventParticles					= null;

	/// <summary>
	/// Number of Show calls not yet matched by a Hide; the particles stay active while it is above
	/// zero.
	/// </summary>
	static int particlesRetainCount						= 0;


	/// <summary>
	/// Entries are in EventType order, from index 0 NewYear to 11 Christmas, as are the three
	/// arrays below, so a new event type needs an entry at the same position in each. This property
	/// and the next build a fresh array on every read.
	/// </summary>
	static string[] DialogueHeaders
	{get{return new string[]{"HAPPY NEW YEAR","HAPPY VALENTINE'S DAY","ST. PATRICK's","HAPPY EASTER","CINCO DE MAYO","TITANS WILL","HAPPY 4th OF JULY","HAPPY SUMMERS","MAD DOCTOR WILL","HAPPY HALLOWEEN","HAPPY THANKS GIVING","SANTA WILL"};}}
	static string[] EventDialogueSpriteName
	{get{return new string[]{"NewYear_Dlg_Character","Valentine_Dlg_Character","StPetric_Dlg_Character","Easter_Dlg_Character","CincoDeMayo_Dlg_Character","D-Day_Dlg_Character","Independence_Dlg_Character","Scout_Dlg_Character","Science_Dlg_Character","Halloween_Dlg_Character","ThanksGiving_Dlg_Character","Christmas_Dlg_Character"};}}
	static string[] EventHudSaleSpriteName = new string[]{"NewYear_Btn_Sale_Hud","Valentine_Btn_Sale_Hud","StPetric_Btn_Sale_Hud","Easter_Btn_Sale_Hud","CincoDeMayo_Btn_Sale_Hud","D-Day_Btn_Sale_Hud","Independence_Btn_Sale_Hud","Scout_Btn_Sale_Hud","Science_Btn_Sale_Hud","Halloween_Btn_Sale_Hud","ThanksGiving_Btn_Sale_Hud","Christmas_Btn_Sale_Hud"};
	static string[] EventHudSpriteName = new string[]{"NewYear_Btn_Hud","Valentine_Btn_Hud","StPetric_Btn_Hud","Easter_Btn_Hud","CincoDeMayo_Btn_Hud","D-Day_Btn_Hud","Independence_Btn_Hud","Scout_Btn_Hud","Science_Btn_Hud","Halloween_Btn_Hud","ThanksGiving_Btn_Hud","Christmas_Btn_Hud"};

	public static void InitializeEvents()
	{		
		Debug.Log("///////Initialze Events");
		// GameObject.Find searches active objects by name, so an active object named EventsRefs
		// must be in the loaded scene.
		eventRefs = GameObject.Find("EventsRefs").GetComponent<eventsRefs>();
		// Only logs; eventRefs stays null and the later prize, atlas and particle calls depend on
		// it.
		if(eventRefs == null){
			Debug.Log("/// Null");
			}
	}
	/// <summary>
	/// Stored only; none of the event or sale lookups in this class read it.
	/// </summary>
	public static bool EventDisabled {
		get {return _eventDisabled;	}
		set {_eventDisabled = value; } }

	public static bool IsEventValid() // Check if current time period is during an active server event
	{
		return EventType.None != GetCurrentEventType();
	}

	/// <summary>
	/// Compares calendar days only, with both ends inclusive: a window from 14 Feb to 16 Feb
	/// matches any time on 16 Feb. Windows are tested in enum order and the first match wins, so if
	/// two windows overlap the one earlier in the chain is returned. Uses local time from
	/// DateTime.Now.
	/// </summary>
	public static EventType GetCurrentEventType()
	{
		DateTime currentDate = DateTime.Now;

		if (currentDate.Date >= cEventSettings.NewYearEventStartDate.Date && currentDate.Date <= cEventSettings.NewYearEventEndDate.Date)
		{
			return EventType.NewYear;
		}
		else if(currentDate.Date >= cEventSettings.ValentineEventStartDate.Date && currentDate.Date <= cEventSettings.ValantineEventEndDate.Date)
		{
			return EventType.Valentine;
		}
		else if(currentDate.Date >= cEventSettings.StPatrickEventStartDate.Date && currentDate.Date <= cEventSettings.StPatrickEventEndDate.Date)
		{
			return EventType.StPatrick;
		}
		else if(currentDate.Date >= cEventSettings.EasterEventStartDate.Date && currentDate.Date <= cEventSettings.EasterEventEndDate.Date)
		{
			return EventType.Easter;
		}
		else if(currentDate.Date >= cEventSettings.CincoDeMayoEventStartDate.Date && currentDate.Date <= cEventSettings.CincoDeMayoEventEndDate.Date)
		{
			return EventType.CincoDeMayo;
		}
		else if(currentDate.Date >= cEventSettings.DdayEventStartDate.Date && currentDate.Date <= cEventSettings.DdayEventEndDate.Date)
		{
			return EventType.Dday;
		}
		else if(currentDate.Date >= cEventSettings.IndependenceEventStartDate.Date && currentDate.Date <= cEventSettings.IndependenceEventEndDate.Date)
		{
			return EventType.Independence;
		}
		else if(currentDate.Date >= cEventSettings.CampingDayEventStartDate.Date && currentDate.Date <= cEventSettings.CampingDayEventEndDate.Date)
		{
			return EventType.CampingDay;
		}
		else if(currentDate.Date >= cEventSettings.ScienceEventStartDate.Date && currentDate.Date <= cEventSettings.ScienceEventEndDate.Date)
		{
			return EventType.Science;
		}
		else if(currentDate.Date >= cEventSettings.HalloweenEventStartDate.Date && currentDate.Date <= cEventSettings.HalloweenEventEndDate.Date)
		{
			return EventType.Halloween;
		}
		else if(currentDate.Date >= cEventSettings.ThanksGivingEventStartDate.Date && currentDate.Date <= cEventSettings.ThanksGivingEventEndDate.Date)
		{
			return EventType.ThanksGiving;
		}
		else if(currentDate.Date >= cEventSettings.ChristmasEventStartDate.Date && currentDate.Date <= cEventSettings.ChristmasEventEndDate.Date)
		{
			return EventType.Christmas;
		}

		return EventType.None;
	}
	// Event Sale Methods

	public static bool IsEventSaleValid() // Check if current time period is during an active event sales period
	{
		return EventType.None != GetCurrentEventSaleType();
	}

	/// <summary>
	/// Uses the same day-based, inclusive, first-match test as GetCurrentEventType but against the
	/// separate sale windows, so a sale can be active while no event is, or the other way round.
	/// </summary>
	public static EventType GetCurrentEventSaleType()
	{
		DateTime currentDate = DateTime.Now;
		
		if (currentDate.Date >= cEventSettings.NewYearEventSaleStartDate.Date && currentDate.Date <= cEventSettings.NewYearEventSaleEndDate.Date)
		{
			return EventType.NewYear;
		}
		else if(currentDate.Date >= cEventSettings.ValentineEventSaleStartDate.Date && currentDate.Date <= cEventSettings.ValantineEventSaleEndDate.Date)
		{
			return EventType.Valentine;
		}
		else if(currentDate.Date >= cEventSettings.StPatrickEventSaleStartDate.Date && currentDate.Date <= cEventSettings.StPatrickEventSaleEndDate.Date)
		{
			return EventType.StPatrick;
		}
		else if(currentDate.Date >= cEventSettings.EasterEventSaleStartDate.Date && currentDate.Date <= cEventSettings.EasterEventSaleEndDate.Date)
		{
			return EventType.Easter;
		}
		else if(currentDate.Date >= cEventSettings.CincoDeMayoEventSaleStartDate.Date && currentDate.Date <= cEventSettings.CincoDeMayoEventSaleEndDate.Date)
		{
			return EventType.CincoDeMayo;
		}
		else if(currentDate.Date >= cEventSettings.DdayEventSaleStartDate.Date && currentDate.Date <= cEventSettings.DdayEventSaleEndDate.Date)
		{
			return EventType.Dday;
		}
		else if(currentDate.Date >= cEventSettings.IndependenceEventSaleStartDate.Date && currentDate.Date <= cEventSettings.IndependenceEventSaleEndDate.Date)
		{
			return EventType.Independence;
		}
		else if(currentDate.Date >= cEventSettings.CampingDayEventSaleStartDate.Date && currentDate.Date <= cEventSettings.CampingDayEventSaleEndDate.Date)
		{
			return EventType.CampingDay;
		}
		else if(currentDate.Date >= cEventSettings.ScienceEventSaleStartDate.Date && currentDate.Date <= cEventSettings.ScienceEventSaleEndDate.Date)
		{
			return EventType.Science;
		}
		else if(currentDate.Date >= cEventSettings.HalloweenEventSaleStartDate.Date && currentDate.Date <= cEventSettings.HalloweenEventSaleEndDate.Date)
		{
			return EventType.Halloween;
		}
		else if(currentDate.Date >= cEventSettings.ThanksGivingEventSaleStartDate.Date && currentDate.Date <= cEventSettings.ThanksGivingEventSaleEndDate.Date)
		{
			return EventType.ThanksGiving;
		}
		else if(currentDate.Date >= cEventSettings.ChristmasEventSaleStartDate.Date && currentDate.Date <= cEventSettings.ChristmasEventSaleEndDate.Date)
		{
			return EventType.Christmas;
		}
		
		return EventType.None;
	}

	private static string GetActiveSaleSpriteName() // Get Hud Sale Sprite for active event sale
	{
		// Returns empty rather than indexing with None (-1).
		if (!IsEventSaleValid() || EventHudSaleSpriteName.Length == 0)
		{
			return string.Empty;
		}
		
		int eventSaleIndex = (int)GetCurrentEventSaleType();
		
		// Bound guard: with 12 names, index 12 (Egypt) or higher returns empty.
		if (eventSaleIndex < 0 || eventSaleIndex > EventHudSaleSpriteName.Length - 1)
		{
			return string.Empty;
		}
		
		return EventHudSaleSpriteName[(int)GetCurrentEventSaleType()];
	}
	
	/// <summary>
	/// Measured to GetCurrentEventSaleEndDate, 23:59:59 of the sale's last day, as the sale runs
	/// through that whole day.
	/// </summary>
	public static TimeSpan GetEventSaleExpireSpan() // Event has shared Sales period, return time remaining on active sale.
	{
		// With no sale a zero-length TimeSpan is returned.
		if (!IsEventSaleValid())
		{
			Debug.Log("Event is not enabled on server.");
			return new TimeSpan();
		}
		
		DateTime now = DateTime.Now;
		
		// Example: a sale ending 10 Mar, checked at 10 Mar 20:00:00, is measured to 23:59:59 and
		// gives 3:59:59.
		return GetCurrentEventSaleEndDate().Subtract(now);
	}

	/// <summary>
	/// Falls back to now when no sale is active.
	/// </summary>
	public static DateTime GetActiveSaleEndDate()   // Return Active Sale Dialog endDate for current EventType
	{
		// Returns the configured sale end date as it is, without the 23:59:59 adjustment that
		// GetCurrentEventSaleEndDate applies; each branch re-reads the sale type from the clock.
		if (EventType.NewYear == GetCurrentEventSaleType())
		{
			return cEventSettings.NewYearEventSaleEndDate; 		
		}
		else if (GetCurrentEventSaleType() == EventType.Valentine)
		{
			return cEventSettings.ValantineEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.StPatrick)
		{
			return cEventSettings.StPatrickEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.Easter)
		{
			return cEventSettings.EasterEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.CincoDeMayo)
		{
			return cEventSettings.CincoDeMayoEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.Dday)
		{
			return cEventSettings.DdayEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.Independence)
		{
			return cEventSettings.IndependenceEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.CampingDay)
		{
			return cEventSettings.CampingDayEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.Science)
		{
			return cEventSettings.ScienceEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.Halloween)
		{
			return cEventSettings.HalloweenEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.ThanksGiving)
		{
			return cEventSettings.ThanksGivingEventSaleEndDate;
		}
		else if (GetCurrentEventSaleType() == EventType.Christmas)
		{
			return cEventSettings.ChristmasEventSaleEndDate;
		}
		return DateTime.Now;
	}

	public static GameObject GetEventGameObject() // Get prefab for current active event prize
	{
		// Indexes eventTablePrizes by the EventType value, so the array in the scene needs an
		// entry at every index up to Christmas (11), twelve in all.
		if (!IsEventValid())
		{
			return null;
		}
		
		return eventRefs.eventTablePrizes[(int)GetCurrentEventType()];
	}
	public static string GetCurrentEventPrizeName() // Name of prefab for active event prize
	{
		if (!IsEventValid())
		{
			return String.Empty;
		}
		
		// Uses the same index rule as GetEventGameObject and returns the prefab's name.
		return eventRefs.eventTablePrizes[(int)GetCurrentEventType()].name;
	}
	
	private static string GetActiveEventHudSpriteName() // Hud Sprite Name for Active Event
	{
		if (!IsEventValid())
		{
			Debug.Log("isEventValid");
			return string.Empty;
		}
		
		int eventTypeIndex = (int)GetCurrentEventType();
		Debug.Log(eventTypeIndex);
		if (eventTypeIndex < 0 || eventTypeIndex > EventHudSpriteName.Length - 1)
		{
			Debug.Log("isEventValid :: " + eventTypeIndex);
			return string.Empty;
		}
		
		return EventHudSpriteName[(int)GetCurrentEventType()];
	}
	
	public static void SetHudSprite(UISprite sp) // Set the current event hud sprite on a UISprite object
	{
		// The atlas comes from the reward type while the sprite name comes from the event type, so
		// each reward atlas has to contain the HUD sprites of every event mapped to it. With no
		// event the atlas is null and the name is empty.
		sp.atlas		= GetReferenceAtlasForCurrentEvent();
		sp.spriteName	= GetActiveEventHudSpriteName();
		sp.MakePixelPerfect();
	}
	public static void SetHudSaleSprite(UISprite sp) // Set the current event sale hud sprite on a UISprite object
	{
		// The atlas is chosen by the current event, not the sale, so a sale running outside any
		// event window gets a null atlas.
		sp.atlas		= GetReferenceAtlasForCurrentEvent();
		sp.spriteName	= GetActiveSaleSpriteName();
		sp.MakePixelPerfect();
	}
	public static EventRewardType GetEventRewardType()   // Return type of reward that is hidden behind the event hudButton
	{
		EventType currentEventType = GetCurrentEventType();
		
		if (EventType.None == currentEventType)
		{
			return EventRewardType.None;
		}

		// Valentine, CincoDeMayo, CampingDay and ThanksGiving fall through to PrizesAndHiddenBox.
		if (currentEventType == EventType.Christmas ||
		    currentEventType == EventType.StPatrick ||
		    currentEventType == EventType.Dday ||
		    currentEventType == EventType.Science)
		{
			return EventRewardType.GrantAWish;
		}
		else if (EventType.NewYear == currentEventType ||
		         currentEventType == EventType.Easter ||
		         currentEventType == EventType.Independence ||
		         currentEventType == EventType.Halloween)
		{
			return EventRewardType.BreakEggs;
		}
		else
		{
			return EventRewardType.PrizesAndHiddenBox;
		}

	}

	public static UIAtlas GetReferenceAtlasForCurrentEvent()
	{
		if (!IsEventValid())
		{
			Debug.Log("isEventValid");
			return null;
		}
		
		// Indexed by reward type 0 to 2, not by event type, so referanceAtleses needs three
		// entries in the order GrantAWish, BreakEggs, PrizesAndHiddenBox.
		return eventRefs.referanceAtleses[(int)GetEventRewardType()];
	}
	
	public static void SpawnEventReward() // instantiate and spawn event reward object
	{
		// Each reward spawn adds one particle retain, which a matching HideEventParticlesInScene
		// call releases.
		ShowEventParticlesInScene();
		eventPrefab = cEventsManager.GetEventGameObject();
		
		cSpawner.DoPrizeSpawn(eventPrefab, true);		
	}
		
	public static void ShowEventParticlesInScene()
	{
		// The first show instantiates the copy and sets the count to 1; later shows reactivate it
		// and add one. Example: Show, Show, Hide leaves the count at 1 and the particles visible;
		// a second Hide reaches 0 and deactivates them.
		if (eventParticles == null)
		{
			particlesRetainCount = 1;
			eventParticles = MonoBehaviour.Instantiate(eventRefs.eventParticles); //add copy
		}
		else
		{
			particlesRetainCount++;
			eventParticles.SetActive(true);
		}

		// The table flags are set before cAudio.UpdateMusic so that it sees the new state.
		if(cTable.IsOceanTable())
			cTable.isOceanTableEventReward = true;
		
		if(cTable.IsJungleTable())
			cTable.isJungleTableEventReward = true;
		
		cAudio.UpdateMusic();
	}
	
	public static void HideEventParticlesInScene()
	{
		particlesRetainCount--;
		// Clamping to zero drops an unmatched Hide, so later Show and Hide pairs count from zero
		// again.
		if (particlesRetainCount <= 0 && eventParticles != null)
		{
			particlesRetainCount = 0;
			eventParticles.SetActive(false);

			// Table flags are cleared only when the last retain is released, at the same point
			// where the particles hide.
			if(cTable.IsOceanTable())
				cTable.isOceanTableEventReward = false;
			
			if(cTable.IsJungleTable())
				cTable.isJungleTableEventReward = false;
			
		}
		
		// Music is refreshed on every Hide, including one that leaves the particles showing.
		cAudio.UpdateMusic();
	}
	
	public static string GetActiveEventDialogueSpriteName() // Get Dialogue Sprite for active event
	{
		if (!IsEventValid())
		{
			Debug.Log("isEventValid");
			return string.Empty;
		}
		
		int eventTypeIndex = (int)GetCurrentEventType();
		
		// Same bound guard as the HUD name lookup, here against the 12 dialogue sprite names.
		if (eventTypeIndex < 0 || eventTypeIndex > EventDialogueSpriteName.Length - 1)
		{
			Debug.Log("isEventValid :: " + eventTypeIndex);
			return string.Empty;
		}
		
		return EventDialogueSpriteName[(int)GetCurrentEventType()];
	}

	public static string GetActiveEventDialogueTitle() // Get Title For Active Event
	{
		if (!IsEventValid())
		{
			Debug.Log("isEventValid");
			return string.Empty;
		}
		
		int eventTypeIndex = (int)GetCurrentEventType();
		
		if (eventTypeIndex < 0 || eventTypeIndex > DialogueHeaders.Length - 1)
		{
			Debug.Log("isEventValid :: " + eventTypeIndex);
			return string.Empty;
		}
		
		return DialogueHeaders[(int)GetCurrentEventType()];
	}

	/// <summary>
	/// With no active event the New Year end date is used. Example: an end date of 17 Mar 00:00:00
	/// becomes 17 Mar 23:59:59, so the last day counts in full.
	/// </summary>
	public static  DateTime GetCurrentEventEndDate()
	{
		EventType currentEventType = GetCurrentEventType();

		// Starts as DateTime.MinValue; every branch below overwrites it.
		DateTime endDate = new DateTime();
		if (EventType.NewYear == currentEventType)
		{
			endDate = cEventSettings.NewYearEventEndDate;
		}
		else if (currentEventType == EventType.Valentine)
		{
			endDate = cEventSettings.ValantineEventEndDate;
		}
		else if (currentEventType == EventType.StPatrick)
		{
			endDate = cEventSettings.StPatrickEventEndDate;
		}
		else if (currentEventType == EventType.Easter)
		{
			endDate = cEventSettings.EasterEventEndDate;
		}
		else if (currentEventType == EventType.CincoDeMayo)
		{
			endDate = cEventSettings.CincoDeMayoEventEndDate;
		}
		else if (currentEventType == EventType.Dday)
		{
			endDate = cEventSettings.DdayEventEndDate;
		}
		else if (currentEventType == EventType.Independence)
		{
			endDate = cEventSettings.IndependenceEventEndDate;
		}
		else if (currentEventType == EventType.CampingDay)
		{
			endDate = cEventSettings.CampingDayEventEndDate;
		}
		else if (currentEventType == EventType.Science)
		{
			endDate = cEventSettings.ScienceEventEndDate;
		}
		else if (currentEventType == EventType.Halloween)
		{
			endDate = cEventSettings.HalloweenEventEndDate;
		}
		else if (currentEventType == EventType.ThanksGiving)
		{
			endDate = cEventSettings.ThanksGivingEventEndDate;
		}
		else if (currentEventType == EventType.Christmas)
		{
			endDate = cEventSettings.ChristmasEventEndDate;
		}
		else
		{
			endDate = cEventSettings.NewYearEventEndDate;
		}

		//Since the event end date is this year/month/day at 00:00:00, need 23:59:59
		endDate = new DateTime(endDate.Year,endDate.Month,endDate.Day,23,59,59);

		return endDate;
	}

	/// <summary>
	/// Keyed by the current sale type, so it gives the end of the sale that is running.
	/// </summary>
	public static  DateTime GetCurrentEventSaleEndDate()
	{
		EventType currentEventType = GetCurrentEventSaleType();
		
		DateTime endDate = new DateTime();
		if (EventType.NewYear == currentEventType)
		{
			endDate = cEventSettings.NewYearEventSaleEndDate;
		}
		else if (currentEventType == EventType.Valentine)
		{
			endDate = cEventSettings.ValantineEventSaleEndDate;
		}
		else if (currentEventType == EventType.StPatrick)
		{
			endDate = cEventSettings.StPatrickEventSaleEndDate;
		}
		else if (currentEventType == EventType.Easter)
		{
			endDate = cEventSettings.EasterEventSaleEndDate;
		}
		else if (currentEventType == EventType.CincoDeMayo)
		{
			endDate = cEventSettings.CincoDeMayoEventSaleEndDate;
		}
		else if (currentEventType == EventType.Dday)
		{
			endDate = cEventSettings.DdayEventSaleEndDate;
		}
		else if (currentEventType == EventType.Independence)
		{
			endDate = cEventSettings.IndependenceEventSaleEndDate;
		}
		else if (currentEventType == EventType.CampingDay)
		{
			endDate = cEventSettings.CampingDayEventSaleEndDate;
		}
		else if (currentEventType == EventType.Science)
		{
			endDate = cEventSettings.ScienceEventSaleEndDate;
		}
		else if (currentEventType == EventType.Halloween)
		{
			endDate = cEventSettings.HalloweenEventSaleEndDate;
		}
		else if (currentEventType == EventType.ThanksGiving)
		{
			endDate = cEventSettings.ThanksGivingEventSaleEndDate;
		}
		else if (currentEventType == EventType.Christmas)
		{
			endDate = cEventSettings.ChristmasEventSaleEndDate;
		}
		else
		{
			// With no active sale this uses the New Year event end, not its sale end.
			endDate = cEventSettings.NewYearEventEndDate;
		}
		
		//Since the event end date is this year/month/day at 00:00:00, need 23:59:59
		endDate = new DateTime(endDate.Year,endDate.Month,endDate.Day,23,59,59);
		
		return endDate;
	}




	/// <summary>
	/// Values 0 to 11 are indices into the name arrays and eventTablePrizes; None (-1) is kept out
	/// of indexing by the IsEventValid checks and bound checks in the callers.
	/// </summary>
	public enum EventType
	{
		None = -1,
		NewYear =0,
		Valentine = 1,
		StPatrick = 2,
		Easter = 3,
		CincoDeMayo = 4,
		Dday = 5,
		Independence = 6,
		CampingDay = 7,
		Science = 8,
		Halloween = 9,
		ThanksGiving = 10,
		Christmas = 11,
		// cBreakEggsDlg has art for it; GetCurrentEventType never returns it.
		Egypt = 12
	}

	/// <summary>
	/// Values 0 to 2 index eventRefs.referanceAtleses.
	/// </summary>
	public enum EventRewardType
	{
		None = -1,
		GrantAWish = 0,
		BreakEggs = 1,
		PrizesAndHiddenBox = 2
	}
}

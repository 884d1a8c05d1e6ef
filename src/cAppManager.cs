/*
 * Runs the app's lifecycle hooks from static methods that share the master prefs singleton.
 * GameLaunched loads economy data, counts the session, moves old prefs into master prefs if they
 * have not been converted, and seeds simulation values. It then starts the game's subsystems and
 * loads the jungle scene. GamePaused and GameQuit copy table items into prefs data and write them
 * to disk.
 */
using UnityEngine;

public static class cAppManager {
	public const string kTutorialComplete = "kTutorialComplete";
	//-------------------------------------------------------------------------------------------------------------------------------
	public static bool dataLoaded;
	public static bool awakeCalled = true;
	//===============================================================================================================================    
	public static void AppLaunchedViaNotification(string message) {
	}
	//--------------------------------------------------------------------------------------------------------------------------------
	// EVENTS
	//--------------------------------------------------------------------------------------------------------------------------------
	public static void GameLaunched(TextAsset economyData) {
		cSettingsLoader.LoadEconomy(economyData);

		//tally up session
		cMasterPrefs.Instance.SessionNumber++;

		cAnalyticsInterface.TrackPlatform();
		
		// Convert old prefs into master without any loss or modification
		if (!cMasterPrefs.Instance.HaveOldPrefsConvertedToMaster()) {
			// Old prefs are loaded first, then converted and written at once, so the converted
			// data is stored even if no pause or quit follows.
			cPlayerPrefs.LoadOldPrefsFromDisk();
			cMasterPrefs.Instance.ConvertOldPrefsToToMaster();
			cMasterPrefs.Instance.WriteToDisk();
		}

		dataLoaded = true;

		// Time.time counts seconds from the start of the game, so the regen timer is measured from
		// this launch.
		gSimulation.regenTimerLastUpdateStamp = Time.time;

		gSimulation.limiterCount = 5;
		gSimulation.limiterMode = cGameplay.eLimitersMode.PartTime;

		// Populate events system
		cEventsManager.InitializeEvents();

		cLoadingView.Init();

		cAudio.Initialize();
		cShop.Initialize();
		// Handlers are added with +=, so each call of GameLaunched adds one more subscription and
		// one more reward per event.
		cAdsManager.OnVideoAdFinished += cFreeShop.GiveRewardOnVideoSuccess;
		// Flying box rewards go through the same grant path as video ads, tagged with the Fairy
		// placement.
		cFlyingBox.OnFlyingBoxRewardReceived += reward => cFreeShop.GiveRewardOnVideoSuccess(AdPlacement.Fairy, reward);
		cOptions.Initialize();
		cNotifications.ProcessNotifications();
		cLabNotification.Initialize();
		cPool.Initialize();
		cLeaderboards.Initialize();
		cTournamentController.Initialize();

		cAudio.UpdateMusic();

		LoadGameScene();
		
		// Track game open event
		cAnalyticsInterface.GameOpen(cMasterPrefs.Instance.Level, cQuestData.GetCurrentQuestCardInProgressId(cMasterPrefs.Instance.TableId), Application.systemLanguage.ToString());
	}
	//-------------------------------------------------------------------------------------------------------------------------------
	public static void GamePaused() {

		// Table items are copied into the prefs data first, so the write below saves the current
		// table.
		cMasterPrefs.Instance.CopyTableItemsToPrefsData();
		cAnalyticsInterface.CoinsDroppedInSessionEnd();
		
		// Save over disk
		cMasterPrefs.Instance.WriteToDisk();
	}

	public static void GameQuit() {
		// On quit the table is copied into the prefs data and saved, as on pause.
		cMasterPrefs.Instance.CopyTableItemsToPrefsData();
		cMasterPrefs.Instance.WriteToDisk();
	}
	//-------------------------------------------------------------------------------------------------------------------------------
	
	private static void LoadGameScene() {
		Application.LoadLevel(Scenes.SceneJungle.ToString());
	}
}

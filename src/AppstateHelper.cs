using UnityEngine;

/// <summary>
/// The start of the game, on "permanentUI" in the loading scene: it hands the economy data to
/// cAppManager, stays across scene loads, and passes the app's pause and quit on. It also holds
/// the overlays that any screen may show: the loading view, the shop's purchase dialogs and
/// their blockers, and the crash report dialog.
/// </summary>
public class AppstateHelper : MonoBehaviour
{
	public TextAsset economyData;

	public GameObject LoadingUI;

	public GameObject shopDlgBlocker;
	public GameObject freeShopDlgBlocker;
	public GameObject internetAvailableDlgGroup;
	public GameObject FreeShopAdsNotAvailableDlgGrp;

	public GameObject purchaseDlgGroup;
	public GameObject purchaseTxtSettings;
	public GameObject purchaseTxtInternet;
	public GameObject purchaseTxtLoginGoogle;
	public GameObject purchaseTxtError;

	public GameObject crashReportDlg;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Starts after the loading scene's objects are all awake, since the launch looks them up.
	/// </summary>
	void Start()
	{
		cCrashController.GameLaunched(crashReportDlg);
		cAppManager.GameLaunched(economyData);
	}

	void OnApplicationPause(bool paused)
	{
		cCrashController.GamePaused(paused);
		if (paused)
		{
			GamePaused();
		}
	}

	void OnApplicationQuit()
	{
		cAppManager.GameQuit();
		cCrashController.GameQuit();
	}

	public static void GamePaused()
	{
		cAppManager.GamePaused();
	}
}

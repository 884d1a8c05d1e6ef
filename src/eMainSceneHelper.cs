using UnityEngine;
using Facebook.Unity;

public class eMainSceneHelper : MonoBehaviour 
{
    /// <summary>
    /// Static, so it keeps its value when this scene is loaded again in the same app run, and the
    /// one-time block below runs only on the first load.
    /// </summary>
    private static bool mainSceneLoadedFirstTime = true;
    private float lastTickStamp;
    private bool Initialzed;

	void Awake () 
    {
        // Grab a inactive stuff here
        pInactiveReferences pir = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();

        // assign references
        gSimulation.redCoinMaterial     = pir.mat_red_coin;
        gSimulation.regularCoinMaterial = pir.mat_regular_coin;

        // initialize stuff
        cTable.Initialize(pir.dozer);
        cTableCannon.Initialize();
        cTableShields.Initialize();
        cBlastOuts.Initialize();
        cUI.Initialize();
        cHud.Initialize();
        cEventsManager.InitializeEvents();
        cSpawner.Initialize();
        cHudDialogs.Initialize();
        cFireworks.Initialize();

        // add further initializations here!
        gSimulation.tableSpecialCoinCount = 0;
        cSpawner.LoadSavedSpawns();
        cFBStateManager.Initialize();

        cUI.activeId = cUI.UI.mainMenu;
        cHud.OnOpen();
        
        // just make sure we only load once cData
        if (mainSceneLoadedFirstTime)
        {
            mainSceneLoadedFirstTime = false;
            cNotifications.ProcessNotifications(); // Grant Rewards for triggered notifications (NEEDED ONLY IN SCENARIOS WHERE WE DON'T RESTART THE APP)
            cData.SetWelcomeBackDialogInfo();
        };

        // as the last stuff before going in advancing
        gSimulation.initComplete = true;
        cAnalyticsInterface.PlayAreaStart();
        cHud.EnableTapHere(); // this will turn on the Pachinko tutorial if first time

        if (!cHud.isPowerUpActive())
        {
            // check if there is a dialog to display
            cHudDialogs.OpenQuedDlgIfAny();
        };
        Initialzed = true;
    }

    void Start() 
    {
    }

    void Update () 
    {
        // Skip ticking until Awake has run every initialization step.
        if (!Initialzed) return;
        // Blast-outs and shields tick about once per second of game time, while the fence ticks
        // every frame.
        if ( Time.time - lastTickStamp > 1.0f )
        {
            // Stamping the current time instead of adding one second means a long frame delays
            // later ticks rather than firing catch-up ticks.
            lastTickStamp = Time.time;
            cBlastOuts.Tick();
            cTableShields.Tick();
            cTournamentController.Tick();
            cLeaderboards.Tick();
        }
        cTableFence.Tick();
        // The grand wheel turns, while a spin is on, from the table's frame loop.
        cWheel.SpinWheel();
        // The lab's research runs on, screen open or not; it throttles itself to once a second.
        cCoinLab.Tick();
    }

    void FixedUpdate()
    {
        if (!gSimulation.initComplete && !Initialzed) return;
        cTable.Tick();
        cTableCannon.Update();
        cBanker.TickLimiter();
    }

    #region cleanup
    void OnDestroy()
    {
        cLoadingView.Hide();
    }
    #endregion
}

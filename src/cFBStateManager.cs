/*
 * Keeps Facebook login and profile data in static fields and reconciles the player's local
 * progress with the game server. Initialize starts the SDK, and either InitCompleted or the
 * LoginUser callback fetches the profile. The profile handler stores the id, name, email and
 * picture, then asks the server for its XP or logs out on an account mismatch. getServerXpCallback
 * compares server XP with local XP to push local state up or offer a retrieve. The server-state
 * callbacks clear table lists, reload the main scene and hide the loading view once loading ends,
 * using the single instance set in Awake to run that coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Newtonsoft.Json;
using UnityEngine;
using DG.Tweening;

public class cFBStateManager : MonoBehaviour {

    static string profilePicturePath;
    private static string userPictureURL = string.Empty;
    public static cFBStateManager Instance;

    public static string fbId = string.Empty;
    public static string fbName = "unknown";
    public static string fbFirstName = "unknown";
    public static string fbEmail = "unknown";
    public static string fbPictureUrl = "unknown";
    static bool isNewUser=false;
    
    private void Awake()
    {
        // ReloadMainScene starts its coroutine on this instance. DontDestroyOnLoad keeps the
        // instance alive through the scene reload that the coroutine waits on.
        Instance = this;
        DontDestroyOnLoad(Instance);
    }



 

    public static string fbUserName = "unknown";

    public static int UserXpOnServer = 1;
    public static int UserLevelOnServer = 1;

    static IEnumerable<string> loginPermissions = new string[] { "email", "user_friends" };

    /// <summary>
    /// Set only by a successful interactive login. getServerXpCallback opens the retrieve dialog
    /// only when this is true, so a session restored in InitCompleted gets just the retrieve
    /// button.
    /// </summary>
    public static bool UserLoggedInThisSession = false;

    public static bool IsUserLoggedIn()
    {
        bool isLoggedIn = FB.IsLoggedIn;
        Debug.Log(("FB.IsLoggedIn  " + FB.IsLoggedIn));
        return isLoggedIn;
    }

    public static void Initialize()
    {
        FB.Init(InitCompleted);
    }

    public static void InitCompleted()
    {
        // A restored session fetches the profile only when the network is up. fbId is first
        // preloaded from the saved id.
        if (IsUserLoggedIn())
        {
            Debug.Log("Logged In!!");
            if (cUtils.IsNetWorkAvailable())
            {
                cAnalyticsInterface.FacebookConnected();
                fbId = cMasterPrefs.Instance.UserFbId;
                GetUsersFBInfo();
            }
        }
        else
        {
            Debug.Log("NOT Logged In. Trying again...");
        }
    }

    public static void GetUsersFBInfo()
    {
        Debug.Log("Calling me");
        // Requests the name, first name, id, large picture and email; the reply is handled by
        // GetUsersFbInfoCallback.
        FB.API("/me?fields=name,first_name,id,picture.type(large),email", HttpMethod.GET, GetUsersFbInfoCallback);
    }


    public static void LoginUser()
    {
        cHudDialogs.ShowFBLoadingDialog();
        // The loading dialog opened here is closed at the start of LoginCallbackSuccess.
        FB.LogInWithReadPermissions(loginPermissions, LoginCallbackSuccess);
    }


    static void completionHandlerWP(string error, object result)
    {
        Debug.Log("completionHandlerWP");
        if (error != null)
        {
            Debug.Log(error);
            Debug.Log(error);
        }
        else
        {
            Debug.Log("result");
        }
    }

    public static void GetUsersFbInfoCallback(IGraphResult result)
    {
        if (result.Error == null)
        {
            // If the raw reply parses to null, an error is logged and every profile field keeps
            // its previous value.
            Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.RawResult);
            if (dictionary == null)
            {
               Debug.LogError("Empty FB result dictionary...");
                return;
            }
            fbId = GetStringFromDict(dictionary, "id");
            fbName = GetStringFromDict(dictionary, "name");
            fbFirstName = GetStringFromDict(dictionary, "first_name");
            fbEmail = GetStringFromDict(dictionary, "email");
            
            if (dictionary.ContainsKey("picture"))
            {
                // Nested objects are read by turning the value back into JSON text and parsing it
                // again, following picture, then data, then url. If any level is missing,
                // fbPictureUrl keeps its previous value and no image is downloaded.
                Dictionary<string, object> pictureDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictionary["picture"].ToString());
                
                if (pictureDictionary != null)
                {
                    if (pictureDictionary.ContainsKey("data"))
                    {
                        Dictionary<string, object> dataDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(pictureDictionary["data"].ToString());
                        string dpUrl = GetStringFromDict(dataDictionary, "url");
                        if (!string.IsNullOrEmpty(dpUrl))
                        {
                            fbPictureUrl = dpUrl;
                            Singleton<cFacebook>.Instance.DownloadImage(dpUrl);
                        }
                    }
                }
            }
            
            gSimulation.fbUserName = fbUserName = fbName;

            // The profile is accepted only if it has an id and the saved id is empty or equal to
            // it. For example, saved "A" with reply "A" requests server XP, while saved "A" with
            // reply "B", or an empty reply id, logs out with an error.
            if (!string.IsNullOrEmpty(fbId) && (string.IsNullOrEmpty(cMasterPrefs.Instance.UserFbId) || cMasterPrefs.Instance.UserFbId.Equals(fbId)))
            {
                cMasterPrefs.Instance.UserFbId = fbId;
                Singleton<cServerController>.Instance.GetServerXp(fbId);
            }
            else
            {
                UsersMisMatch();
            }

            // Friends load on both branches, including after a mismatch logout.
            Singleton<cFBFriends>.Instance.LoadFBFriends();
        }
        else
        {
            cHudDialogs.ShowFBErrorDialog("Unable to connect facebook!" + result.Error, "Error!");
            Debug.Log("Error");
        }
    }

    /// <summary>
    /// Returns an empty string, never null, for a null dictionary, a missing key or a null value.
    /// </summary>
    public static string GetStringFromDict(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict != null && dict.TryGetValue(key, out value))
        {
            if (value != null) return value.ToString();            
        }
        return string.Empty;
    }

    static void UsersMisMatch()
    {
        // Clearing the saved id inside this call lets a later login with any account pass the id
        // check.
        LogoutUserOnError();
        cHudDialogs.ShowFBErrorDialog("This game is already registered with another facebook account.", "Error!");
    }
    
    static void DldUsersDP()
    {
        if (string.IsNullOrEmpty(fbId))
        {
            DpDownloadComplete(null);
        }
    }

    static void DpDownloadComplete(IGraphResult result)
    {
        if (gSimulation.isMenuOpened)
        {
            cMainMenu.ShowMenuDialog();
        }
    }

    /// <summary>
    /// Loading and dialog are closed on success, error and cancel; an error then opens the error dialog.
    /// </summary>
    public static void LoginCallbackSuccess(ILoginResult result)
    {
        // Both dialogs close before branching. A cancelled login neither shows an error nor
        // fetches the profile.
        cHudDialogs.CloseFBDlg();
        if (result.Error != null)
        {
            cHudDialogs.ShowFBErrorDialog("Unable to connect facebook!" + result.Error, "Error!");
        }
        else if (!result.Cancelled)
        {
            UserLoggedInThisSession = true;
            GetUsersFBInfo();
            cAnalyticsInterface.FacebookConnected();

        }
        cLoadingView.Hide();
    }
    
    public static void CreateUserOnServer()
    {
        Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 0, fbUserName,cMasterPrefs.Instance.TournamentScore);
    }


    /// <summary>
    /// Clears the Facebook-derived globals and the saved id before logging out, then redraws the
    /// menu if it is open.
    /// </summary>
    public static void LogoutUserOnError()
    {
        cLoadingView.Hide();
        gSimulation.fbImage = null;
        gSimulation.fbUserName = null;
        cMainMenu.shouldShowRetrieveBtn = false;
        cMasterPrefs.Instance.UserFbId=string.Empty;

        FB.LogOut();
        if (gSimulation.isMenuOpened)
        {
            cMainMenu.ShowMenuDialog();
        }
    }
    
    /// <summary>
    /// Example with local XP 800: a server value of 500 pushes local state up. A server value of
    /// 900 shows the retrieve button with the server level, plus the dialog if the login happened
    /// this session. A server value of 800 does nothing.
    /// </summary>
    public static void getServerXpCallback(int serverXp, int level)
    {
        UserXpOnServer = serverXp;
        UserLevelOnServer = level;
        
        Debug.Log("UserXpOnServer :" + UserXpOnServer);
        Debug.Log("cMasterPrefs.Instance.XP:" + cMasterPrefs.Instance.XP);
        
        if (serverXp < cMasterPrefs.Instance.XP)
        {
            Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 1, fbUserName, cMasterPrefs.Instance.TournamentScore);
        }
        else
        {
            if (serverXp > cMasterPrefs.Instance.XP)
            {
 
                cMainMenu.shouldShowRetrieveBtn = true;
                cMainMenu.usersServerLevel = level;
                cMainMenu.UpdateRetrieveBtn();

                if (UserLoggedInThisSession)
                {
                    cHudDialogs.ShowFbRetrieveDialog(level);
                }
            }
        }
    }
    
    public static void UpdateServerXpVariable()
    {
        // Makes the local values the new server baseline, so the next SaveStatOnServer passes its
        // XP check.
        UserXpOnServer = cMasterPrefs.Instance.XP;
        UserLevelOnServer = cMasterPrefs.Instance.Level;
    }

    public static void SaveStatOnServer()
    {
        Debug.Log("SaveStateOnServer");
        
        if (IsUserLoggedIn())
        {
            // Uploads only if local XP is not below the last known server XP. For example, server
            // 900 and local 800 skips the upload, while the score below is still posted.
            if (UserXpOnServer <= cMasterPrefs.Instance.XP)
            {
                Debug.Log("SaveStateOnServer 1");
                Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 1, fbUserName, cMasterPrefs.Instance.TournamentScore);
            }
        }
        
        if(IsUserLoggedIn())
            Singleton<cFBFriendsLeaderboard>.Instance.PostScore(cMasterPrefs.Instance.CoinScore);
    }
    
    public static void GetServerStateCallbackSuccessXml(mPlayerJson jsonPlayer, Dictionary<string, object> data)
    {
        // Order matters here: the table lists are cleared, and old prefs objects are created
        // before anything loads into them. Prizes and prefs are then loaded, master prefs rebuilt
        // and the scene reloaded, and only then is the merged state sent back.
        ClearTableItemsAndHideRtvBtn();
        cPlayerPrefs.InitializeOldPrefsObjectsIfNull();
        gPlayer.storedPrizes.LoadPrizesFromServerResponse(data);      
        cPlayerPrefs.LoadPrefsFromServerResponse(jsonPlayer, data);
        cMasterPrefs.Instance.RepopulateAllMasterPrefs();
        ReloadMainScene();
        SendUpdatedJsonStateToServer();
    }
    
    private static void SendUpdatedJsonStateToServer()
    {
        Singleton<cServerController>.Instance.SetCurrentStateOnServer(fbId, fbName, fbEmail, 1, fbUserName, cMasterPrefs.Instance.TournamentScore);
    }

    public static void GetServerStateCallbackSuccessJson(string jsonDataString)
    {
        Debug.Log("Hello");
        string errorString = cMasterPrefs.Instance.SetStateFromServerJson(jsonDataString);
        
        // An empty string means success. "Server State Outdated." loads the same way but then
        // pushes the local state back. An id mismatch logs out, and any other text is reported as
        // a parse failure with fbId appended.
        if (errorString == string.Empty || errorString == "Server State Outdated.")
        {
            ClearTableItemsAndHideRtvBtn();
            ReloadMainScene();

            Singleton<cFBFriends>.Instance.UpdateUserScoreInList();
            Singleton<cFBHudLBView>.Instance.ShowFriendsScoreOnHud();

            if (errorString == "Server State Outdated.")
            {
                SendUpdatedJsonStateToServer();
            }
        }
        else if (errorString == "local and server facebook Ids mismatch.")
        {
            UsersMisMatch();
        }
        else
        {
            cServerController.GetServerStateFailued(gConstants.ErrorCodes.ParseExceptionInServerResponseGetState, errorString + fbId);
        }
    }

    static void ClearTableItemsAndHideRtvBtn()
    {
        cMainMenu.shouldShowRetrieveBtn = false;
        // Only the lists are emptied here; unlike ResetTable, no instance is destroyed.
        gSimulation.tableItems_Ocean.Clear();
        gSimulation.tableItems_Jungle.Clear();
    }
    
    static void ReloadMainScene()
    {
        UpdateServerXpVariable();
        cUI.ForceLoadMainScene();
        // The coroutine is started by name, so it needs Instance to have been set in Awake.
        Instance.StartCoroutine("HideLoadingViewAfterSceneLoad");
    }

    IEnumerator HideLoadingViewAfterSceneLoad()
    {
        // Polls each frame until the level finishes loading; only then are pools set up and prefs
        // written to disk.
        while (Application.isLoadingLevel)
        {
            yield return 0;
        }
        cLoadingView.Hide();
        cPool.InitializeNeededPools();
        cMasterPrefs.Instance.WriteToDisk();
    }
    
    public static void GetServerState()
    {
        // When local progress is ahead of the server, nothing is downloaded and the retrieve
        // button is hidden.
        if (UserXpOnServer < cMasterPrefs.Instance.XP)
        {
            cMainMenu.shouldShowRetrieveBtn = false;
            cMainMenu.UpdateBottomBanner();
            return;
        }
        cLoadingView.Show();
        Singleton<cServerController>.Instance.GetServerState(fbId);
    }

    public static void Retrieve()
    {
        // When logged out, the login's profile callback leads to the server XP check instead,
        // which may offer the retrieve again.
        if (IsUserLoggedIn())
        {
            GetServerState();
        }
        else
        {
            LoginUser();
        }
    }
}

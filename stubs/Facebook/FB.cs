// Stands in for the Facebook SDK for Unity's FB class (namespace Facebook.Unity). No network:
// the "Facebook" here is the local test user and friends listed in testusers.json beside this
// file. Login signs in that user (the grant is remembered in PlayerPrefs, as the SDK keeps its
// token on the device), unless a test has the user cancel the prompt; Graph calls are answered from the file and from the scores the game
// itself posted (kept in memory); share and invite report success. Answers arrive on the next
// frame, as the native SDK's do.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SdkStandIns;

namespace Facebook.Unity
{
	public static partial class FB
	{
		const string TokenPrefsKey = "FacebookStandIn.grantedPermissions";

		/// <summary>The test-user file; by default testusers.json, copied beside the program.</summary>
		public static string TestUsersPath = DefaultTestUsersPath();

		/// <summary>Every score posted through /me/scores, by user id (the friends' scores come from the file).</summary>
		public static readonly Dictionary<string, long> PostedScores = new Dictionary<string, long>();

		/// <summary>Links shared with ShareLink, in order.</summary>
		public static readonly List<Uri> SharedLinks = new List<Uri>();

		/// <summary>App links sent with Mobile.AppInvite, in order.</summary>
		public static readonly List<Uri> SentInvites = new List<Uri>();

		/// <summary>The user closes the next login prompt without signing in (set by a test; a device's user may).</summary>
		public static bool CancelNextLogIn;

		static bool initialized;
		static JObject testUsers;

		static FB()
		{
			SdkCallbacks.OnReset(() =>
			{
				initialized = false;
				testUsers = null;
				AccessToken.CurrentAccessToken = null;
				CancelNextLogIn = false;
				PostedScores.Clear();
				SharedLinks.Clear();
				SentInvites.Clear();
			});
		}

		static string DefaultTestUsersPath()
		{
			return Path.Combine(AppContext.BaseDirectory, "testusers.json");
		}

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init(InitDelegate onInitComplete)
		{
			initialized = true;
			if (AccessToken.CurrentAccessToken == null && UnityEngine.PlayerPrefs.HasKey(TokenPrefsKey) && LoadTestUsers() != null)
			{
				string granted = UnityEngine.PlayerPrefs.GetString(TokenPrefsKey);
				AccessToken.CurrentAccessToken = new AccessToken(User()["id"].ToString(), granted.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			}
			if (onInitComplete != null)
			{
				SdkCallbacks.Post(() => onInitComplete());
			}
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn(permissions, callback);
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn(permissions, callback);
		}

		/// <summary>Signs in the test user and grants the permissions asked, on top of those granted before.</summary>
		static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Answer(callback, () =>
			{
				if (CancelNextLogIn)
				{
					CancelNextLogIn = false;
					return new FacebookResult("{\"cancelled\":true}", null, true);
				}
				if (LoadTestUsers() == null)
				{
					return ErrorResult("Login failed: no test user in " + TestUsersPath, 0);
				}
				List<string> granted = new List<string> { "public_profile" };
				if (AccessToken.CurrentAccessToken != null)
				{
					AddNew(granted, AccessToken.CurrentAccessToken.permissions);
				}
				if (permissions != null)
				{
					AddNew(granted, permissions);
				}
				string userId = User()["id"].ToString();
				AccessToken.CurrentAccessToken = new AccessToken(userId, granted);
				UnityEngine.PlayerPrefs.SetString(TokenPrefsKey, string.Join(",", granted));
				UnityEngine.PlayerPrefs.Save();

				JObject raw = new JObject();
				raw["user_id"] = userId;
				raw["access_token"] = "local-test-token-" + userId;
				raw["permissions"] = string.Join(",", granted);
				raw["granted_permissions"] = new JArray(granted);
				raw["declined_permissions"] = new JArray();
				return Succeeded(raw);
			});
		}

		static void AddNew(List<string> into, IEnumerable<string> items)
		{
			foreach (string item in items)
			{
				if (!into.Contains(item))
				{
					into.Add(item);
				}
			}
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
			UnityEngine.PlayerPrefs.DeleteKey(TokenPrefsKey);
			UnityEngine.PlayerPrefs.Save();
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
		{
			Answer(callback, () => FacebookGraph.Answer(query, method, formData));
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			Answer(callback, () =>
			{
				SharedLinks.Add(contentURL);
				JObject raw = new JObject();
				raw["postId"] = (AccessToken.CurrentAccessToken != null ? AccessToken.CurrentAccessToken.userId : "0") + "_" + SharedLinks.Count;
				return Succeeded(raw);
			});
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
			{
				Answer(callback, () =>
				{
					SentInvites.Add(appLinkUrl);
					JObject raw = new JObject();
					raw["didComplete"] = true;
					return Succeeded(raw);
				});
			}
		}

		/// <summary>Works out the result now (an error before FB.Init, else what answer gives) and
		/// hands it to the callback on the next frame.</summary>
		static void Answer<T>(FacebookDelegate<T> callback, Func<FacebookResult> answer) where T : IResult
		{
			T result = (T)(IResult)(initialized ? answer() : ErrorResult("FB.Init() has not been called", 0));
			if (callback != null)
			{
				SdkCallbacks.Post(() => callback(result));
			}
		}

		static FacebookResult Succeeded(JObject raw)
		{
			return new FacebookResult(raw.ToString(Formatting.None), null);
		}

		internal static FacebookResult ErrorResult(string message, int code)
		{
			JObject error = new JObject();
			error["message"] = message;
			error["type"] = "OAuthException";
			error["code"] = code;
			JObject raw = new JObject();
			raw["error"] = error;
			return new FacebookResult(raw.ToString(Formatting.None), message);
		}

		/// <summary>The parsed test-user file, or null when it can't be read.</summary>
		internal static JObject LoadTestUsers()
		{
			if (testUsers == null && File.Exists(TestUsersPath))
			{
				testUsers = JObject.Parse(File.ReadAllText(TestUsersPath));
				JArray friends = testUsers["friends"] as JArray;
				if (friends != null)
				{
					foreach (JToken friend in friends)
					{
						if (friend["score"] != null && !PostedScores.ContainsKey(friend["id"].ToString()))
						{
							PostedScores[friend["id"].ToString()] = (long)friend["score"];
						}
					}
				}
			}
			return testUsers;
		}

		internal static JObject User()
		{
			return (JObject)LoadTestUsers()["user"];
		}
	}
}

// Stand-in for Unity's runtime services: Time (stepped only by the host's frame loop),
// Application (scene loads, data path), Debug (to standard error), PlayerPrefs
// (a file in the data folder), Resources (text files as TextAsset, other assets as
// placeholders), SystemInfo and Input (set by the host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine {
	public static partial class Time {
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		internal static void Advance(float dt) {
			deltaTime = dt; time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = 0; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English = 10, Unknown = 42 }

	public partial class AsyncOperation : YieldInstruction {
		/// <summary>
		/// The operation always reads as finished, with progress at 1, in this stub; Unity's
		/// AsyncOperation reports the real state of the load.
		/// </summary>
		public bool isDone => true;
		public float progress => 1f;
	}

	public static partial class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static bool isLoadingLevel => Engine.LoadPending;
		/// <summary>The save folder; the host sets it.</summary>
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-data");
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Always English in this stub; Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		/// <summary>URLs that the game asked to open (no browser here).</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
		public static void LoadLevel(int index) { Engine.QueueLoad(Engine.SceneNames[index], false); }
		public static void LoadLevelAdditive(string name) { Engine.QueueLoad(name, true); }
		public static void LoadLevelAdditive(int index) { Engine.QueueLoad(Engine.SceneNames[index], true); }
		public static void OpenURL(string url) { OpenedUrls.Add(url); }
		/// <summary>
		/// Does nothing in this stub; Unity's Quit closes the running player.
		/// </summary>
		public static void Quit() { }
		internal static void Reset() { loadedLevelName = ""; loadedLevel = -1; OpenedUrls.Clear(); }
	}

	public static partial class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
	}

	// Kept as a JSON file in the data folder, written on every change, so it survives a restart.
	public static partial class PlayerPrefs {
		static Dictionary<string, object> values;
		static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");
		static Dictionary<string, object> Values {
			get {
				if (values == null)
					values = System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, object>();
				return values;
			}
		}
		static void Set(string key, object v) { Values[key] = v; Save(); }
		public static void SetInt(string key, int v) { Set(key, v); }
		public static void SetFloat(string key, float v) { Set(key, v); }
		public static void SetString(string key, string v) { Set(key, v); }
		public static int GetInt(string key, int def = 0) => Values.TryGetValue(key, out object v) && !(v is string) ? Convert.ToInt32(v) : def;
		public static float GetFloat(string key, float def = 0) => Values.TryGetValue(key, out object v) && !(v is string) ? Convert.ToSingle(v) : def;
		public static string GetString(string key, string def = "") => Values.TryGetValue(key, out object v) && v is string s ? s : def;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Values));
		}
		internal static void Reset() { values = null; }
	}

	public partial class TextAsset : Object {
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; set; } = "";
		/// <summary>
		/// Re-encodes the text as UTF-8, unlike Unity, where bytes gives the file's raw contents,
		/// so a binary file read this way can come back changed.
		/// </summary>
		public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
		// As in Unity, the asset's text (cPlayerPrefs reads the default table through it).
		public override string ToString() => text;
	}

	public static partial class Resources {
		/// <summary>The folder that holds the game's Resources (the build output's Resources by default).</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] textExtensions = { ".txt", ".json", ".xml", ".bytes", ".csv", ".html", ".htm" };

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type type) {
			string key = type.Name + ":" + path;
			if (loaded.TryGetValue(key, out Object o) && o) return o;
			string file = textExtensions.Select(e => Path.Combine(Root, path + e)).FirstOrDefault(System.IO.File.Exists);
			if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
				o = new TextAsset(System.IO.File.ReadAllText(file)) { name = Path.GetFileName(path) };
			else if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) {
				var prefab = new GameObject(Path.GetFileName(path), true) { placeholder = true, isAsset = true };
				o = typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
			} else if (!type.IsAbstract) {
				o = (Object)Activator.CreateInstance(type);
				o.name = Path.GetFileName(path);
			}
			if (o != null) loaded[key] = o;
			return o;
		}
		public static T GetBuiltinResource<T>(string path) where T : Object => Load<T>(path);
		public static Object GetBuiltinResource(Type type, string path) => Load(path, type);
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
		/// <summary>
		/// Does nothing in this stub; Unity frees the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
		public static Object[] FindObjectsOfTypeAll(Type t) =>
			Engine.AllObjects().SelectMany(g => t == typeof(GameObject) ? new Object[] { g } : g.components.Where(t.IsInstanceOfType).Cast<Object>()).ToArray();
		internal static void Reset() { loaded.Clear(); }
	}

	public static partial class SystemInfo {
		// A device's id stays for its install: made once and kept in the data folder.
		public static string deviceUniqueIdentifier { get {
			string file = Path.Combine(Application.persistentDataPath, "device-id");
			if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
			return File.ReadAllText(file);
		} }
		public static string operatingSystem => Environment.OSVersion.ToString();
		/// <summary>
		/// A fixed text in this stub; Unity reports the device's hardware model.
		/// </summary>
		public static string deviceModel => "Local Player";
		public static string deviceName => Environment.MachineName;
	}

	// Input that the host delivers: the pointer.
	public static partial class Input {
		/// <summary>
		/// Settable here, unlike Unity, where mousePosition is read-only and follows the device's
		/// pointer.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;
		internal static void Reset() { mousePosition = Vector3.zero; }
	}
}

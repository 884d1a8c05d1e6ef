using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Starts the game the way the player does, on a fresh engine, fresh game statics, a temporary
/// save folder and a temporary server folder (unless a test gives one to share). The game keeps
/// its state in statics: their first values are taken once, before any test runs, and put back
/// for each session.
/// </summary>
public sealed class GameSession : IDisposable {
	static readonly List<(FieldInfo field, object value)> firstValues = TakeFirstValues();
	public readonly string DataFolder, ServerFolder;
	readonly bool development;
	readonly Action calendar;

	/// <summary>A new run of the player (its Boot starts the server anew on its folder, in place of the
	/// run before's). A development build if asked; calendar sets the event days before the start, as the device's date does.</summary>
	public GameSession(string dataFolder = null, string serverFolder = null, bool development = false, Action calendar = null) {
		this.development = development; this.calendar = calendar;
		DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		ServerFolder = serverFolder ?? Path.Combine(Path.GetTempPath(), "game-server-" + Guid.NewGuid().ToString("N"));
		ResetStatics();
		// No holiday event runs unless a test sets its dates: the calendar would otherwise follow the day.
		foreach (FieldInfo f in typeof(cEventSettings).GetFields(BindingFlags.Public | BindingFlags.Static))
			f.SetValue(null, new DateTime(2000, 1, 1));
		calendar?.Invoke();
		SdkStandIns.SdkCallbacks.Reset();
		Player.Boot(DataFolder, ServerFolder, development);
	}

	/// <summary>Runs player commands, one a line, and returns what they print.</summary>
	public string Run(params string[] commands) => string.Concat(commands.Select(Player.Execute));

	/// <summary>Stops this run (keeping its save and server folders) and starts the game again on them.</summary>
	public GameSession Restart() {
		return new GameSession(DataFolder, ServerFolder, development, calendar);
	}

	/// <summary>Quits, moves the save's time back as if the game stayed closed that many seconds
	/// (edit changes the save further), and starts again on it.</summary>
	public GameSession RestartAway(int seconds, Action<Newtonsoft.Json.Linq.JObject> edit = null) {
		Run("quit");
		string file = Path.Combine(DataFolder, cMasterPrefs.kFileName);
		var save = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(file));
		save["LastSaveTimeStamp"] = (int)save["LastSaveTimeStamp"] - seconds;
		edit?.Invoke(save);
		File.WriteAllText(file, save.ToString());
		return Restart();
	}

	public void Dispose() {
		GameServerStandIn.GameServer.Stop();
		GameServerStandIn.GameServer.ClockShift = TimeSpan.Zero;
		if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
		if (Directory.Exists(ServerFolder)) Directory.Delete(ServerFolder, true);
	}

	static IEnumerable<Type> GameTypes() {
		Assembly game = typeof(cAppManager).Assembly;
		foreach (Type t in game.GetTypes()) {
			if (!t.ContainsGenericParameters) yield return t;
			if (t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.Assembly == game && !t.BaseType.ContainsGenericParameters) yield return t.BaseType;
		}
	}

	static List<(FieldInfo, object)> TakeFirstValues() {
		var list = new List<(FieldInfo, object)>();
		foreach (Type t in GameTypes().Distinct()) {
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral) list.Add((f, Copy(f.GetValue(null), new Dictionary<object, object>(ReferenceEqualityComparer.Instance))));
		}
		return list;
	}

	static void ResetStatics() {
		foreach (var (f, first) in firstValues) {
			object value = Copy(first, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
			if (!f.IsInitOnly) f.SetValue(null, value);
			else if (f.GetValue(null) is Array arr) Array.Copy((Array)value, arr, arr.Length);
			else if (f.GetValue(null) is IList list && value is IList items) { list.Clear(); foreach (object o in items) list.Add(o); }
			else if (f.GetValue(null) is IDictionary dict && value is IDictionary entries) { dict.Clear(); foreach (DictionaryEntry e in entries) dict[e.Key] = e.Value; }
		}
	}

	// A deep copy of plain data; engine objects, types and delegates are shared.
	static object Copy(object o, Dictionary<object, object> seen) {
		if (o == null) return null;
		Type t = o.GetType();
		if (t.IsPrimitive || t.IsEnum || o is string || o is decimal || o is DateTime || o is TimeSpan || o is UnityEngine.Object || o is Type || o is Delegate || o is MemberInfo || t.IsPointer) return o;
		if (seen.TryGetValue(o, out object done)) return done;
		if (o is Array a) {
			Array c = (Array)a.Clone();
			seen[o] = c;
			if (a.Rank == 1 && !t.GetElementType().IsPrimitive) for (int i = 0; i < a.Length; i++) c.SetValue(Copy(a.GetValue(i), seen), i);
			return c;
		}
		object copy = RuntimeHelpers.GetUninitializedObject(t);
		if (!t.IsValueType) seen[o] = copy;
		for (Type k = t; k != null; k = k.BaseType)
			foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				f.SetValue(copy, Copy(f.GetValue(o), seen));
		return copy;
	}
}

// The engine stand-in's core, the part of Unity that runs the scripts: the registry of live
// objects, lifecycle messages by reflection (Awake, OnEnable, Start, Update, FixedUpdate,
// LateUpdate, OnDisable, OnDestroy), Invoke, coroutines, deferred Destroy, scene loading through
// a builder that the host registers, and placeholders for scene content no scene file gives us.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static partial class Engine {
		static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly List<(string scene, bool additive)> sceneLoads = new List<(string, bool)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static readonly List<Component> built = new List<Component>();

		internal sealed class PendingInvoke { public MonoBehaviour target; public string method; public float due, repeat; }

		/// <summary>Called by LoadLevel / LoadLevelAdditive with the scene's name; creates its root objects.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Scene names by build index, for LoadLevel(int).</summary>
		public static string[] SceneNames = new string[0];
		/// <summary>How many placeholders an array or list field gets, by "Type.field" (the type that declares it).</summary>
		public static readonly Dictionary<string, int> PlaceholderCounts = new Dictionary<string, int>();
		/// <summary>Exceptions that scripts threw inside messages (Unity logs them and goes on).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// <summary>Seconds of game time per frame.</summary>
		public static float FrameTime = 1f / 30f;

		internal static void Register(GameObject go) { objects.Add(go); if (building) buildingObjects.Add(go); }
		static readonly List<GameObject> buildingObjects = new List<GameObject>();
		internal static IEnumerable<GameObject> AllObjects() => objects.Where(g => !g.destroyed).ToList();
		internal static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed && !g.isAsset).ToList();
		/// <summary>The components of type t that the loaded scenes hold, shown or not (prefab assets left out).</summary>
		public static Component[] SceneComponents(Type t) => LiveObjects().Where(g => !g.transform.root.gameObject.isAsset).SelectMany(g => g.GetComponents(t)).ToArray();

		/// <summary>Clears every object, timer, scene and counter: a fresh engine (tests start from it).</summary>
		public static void Reset() {
			objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); sceneLoads.Clear();
			Exceptions.Clear(); PlaceholderCounts.Clear(); built.Clear(); buildingObjects.Clear(); building = false;
			Time.Reset(); Application.Reset(); PlayerPrefs.Reset(); Resources.Reset(); Input.Reset();
			Random.InitState(Environment.TickCount);
		}

		// ---- scenes ----
		internal static void QueueLoad(string scene, bool additive) { sceneLoads.Add((scene, additive)); }
		internal static bool LoadPending => sceneLoads.Count > 0;
		static void ProcessSceneLoads() {
			while (sceneLoads.Count > 0) {
				var (scene, additive) = sceneLoads[0];
				sceneLoads.RemoveAt(0);
				if (!additive) {
					// Objects kept across loads: DontDestroyOnLoad, and those flagged not to be saved with the scene.
					foreach (GameObject g in LiveObjects().Where(g => g.transform.parent == null && !g.dontDestroyOnLoad && (g.hideFlags & HideFlags.DontSave) == 0).ToList()) DestroyNow(g);
					Application.loadedLevelName = scene;
					Application.loadedLevel = Array.IndexOf(SceneNames, scene);
				}
				Build(() => SceneBuilder?.Invoke(scene));
			}
		}
		/// <summary>Runs a builder as a scene load: its objects get placeholders for unset serialized
		/// fields, then Awake and OnEnable, as a scene's objects do once it is read.</summary>
		public static void Build(Action builder) {
			bool outer = !building;
			building = true;
			try { builder(); }
			finally { if (outer) building = false; }
			if (!outer) return;
			var comps = built.ToList(); built.Clear();
			var gos = buildingObjects.ToList(); buildingObjects.Clear();
			foreach (Component c in comps) FillPlaceholders(c);
			foreach (GameObject g in gos.Where(g => g.transform.parent == null || !gos.Contains(g.transform.parent.gameObject))) g.ActivateTree();
		}

		// ---- placeholders ----
		internal static GameObject Placeholder(string name, Transform parent) {
			var g = new GameObject(name, true) { placeholder = true };
			if (parent != null) g.transform.SetParent(parent, false);
			return g;
		}
		static bool Serialized(FieldInfo f) => !f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), true);
		/// <summary>Gives a scene component's unset serialized references their placeholders now, so a
		/// builder can set their inspector values (the engine does it anyway after the builder).</summary>
		public static void FillPlaceholders(Component c) {
			if (c is Transform) return;
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
				if (t.Assembly == typeof(Engine).Assembly && t.Namespace == "UnityEngine") continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!Serialized(f)) continue;
					Type ft = f.FieldType;
					if (typeof(Object).IsAssignableFrom(ft)) {
						if (f.GetValue(c) is Object o && o) continue;
						object v = MakePlaceholder(ft, f.Name, c.transform);
						if (v != null) f.SetValue(c, v);
					} else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType())) {
						int n = Count(t, f);
						if (f.GetValue(c) is Array a && a.Length > 0 || n == 0) { if (f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
						Array arr = Array.CreateInstance(ft.GetElementType(), n);
						for (int i = 0; i < n; i++) arr.SetValue(MakePlaceholder(ft.GetElementType(), f.Name + i, c.transform), i);
						f.SetValue(c, arr);
					} else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0])) {
						var list = (IList)(f.GetValue(c) ?? Activator.CreateInstance(ft));
						f.SetValue(c, list);
						if (list.Count > 0) continue;
						int n = Count(t, f);
						for (int i = 0; i < n; i++) list.Add(MakePlaceholder(ft.GetGenericArguments()[0], f.Name + i, c.transform));
					}
				}
			}
		}
		static int Count(Type t, FieldInfo f) => PlaceholderCounts.TryGetValue(t.Name + "." + f.Name, out int n) ? n : 0;
		static object MakePlaceholder(Type ft, string name, Transform owner) {
			if (ft == typeof(GameObject)) return Placeholder(name, owner);
			if (ft == typeof(Transform)) return Placeholder(name, owner).transform;
			if (typeof(Component).IsAssignableFrom(ft)) return Placeholder(name, owner).GetComponent(ft);
			if (ft.IsAbstract) return null;
			var asset = (Object)Activator.CreateInstance(ft);
			asset.name = name;
			return asset;
		}
		/// <summary>Makes a scene object a prefab asset, as an inspector field that points at a prefab
		/// holds: out of the scene, never awake, and cloned live by Instantiate.</summary>
		public static void MakePrefab(GameObject go) {
			go.transform.SetParent(null, false);
			go.isAsset = true;
		}
		internal static Type ConcreteTypeFor(Type t) =>
			t.Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()).First(k => t.IsAssignableFrom(k) && !k.IsAbstract);

		// ---- lifecycle ----
		internal static void ComponentAdded(Component c) {
			if (building) { built.Add(c); return; }
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
		}
		static void Wake(MonoBehaviour mb) {
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
		}
		internal static List<(GameObject, bool)> Snapshot(GameObject root, bool assumeInactive = false) {
			var list = new List<(GameObject, bool)>();
			void walk(GameObject g) { list.Add((g, !assumeInactive && g.activeInHierarchy)); foreach (Transform c in g.transform.children) walk(c.gameObject); }
			walk(root);
			return list;
		}
		internal static void AfterActiveChange(List<(GameObject go, bool wasActive)> before) {
			if (building) return;
			foreach (var (g, was) in before) {
				bool now = g.activeInHierarchy;
				if (was == now || g.destroyed) continue;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray()) {
					if (now) Wake(mb);
					else if (mb.awoken && mb.enabled) { Call(mb, "OnDisable", null); coroutines.RemoveAll(c => c.owner == mb); }
				}
			}
		}

		internal static void QueueDestroy(Object o, float t) {
			if (t <= 0 && !(o is GameObject) && !(o is Component)) { o.destroyed = true; return; }
			destroys.Add((o, Time.time + t));
		}
		internal static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = g.activeInHierarchy;
				foreach (Component c in g.components.ToArray()) DestroyComponent(c, active);
				g.transform.parent?.children.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			} else if (o is Component c) {
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			} else o.destroyed = true;
		}
		static void DestroyComponent(Component c, bool active) {
			if (c is MonoBehaviour mb) {
				if (active && mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
				if (mb.awoken) Call(mb, "OnDestroy", null);
				behaviours.Remove(mb);
				invokes.RemoveAll(i => i.target == mb);
				coroutines.RemoveAll(k => k.owner == mb);
			}
			c.destroyed = true;
		}

		// ---- messages ----
		internal static MethodInfo FindMethod(Type t, string name, int args) {
			var key = (t, name, args);
			if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type k = t; k != null && m == null; k = k.BaseType) {
				var found = k.GetMethods(flags | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToList();
				m = found.FirstOrDefault(x => x.GetParameters().Length == args) ?? found.FirstOrDefault();
			}
			return methodCache[key] = m;
		}
		/// <summary>Calls a message on a behaviour as Unity does: by name, public or not, with an
		/// optional argument; an IEnumerator result runs as a coroutine. Returns whether it existed.</summary>
		public static bool Call(Behaviour target, string method, object arg) {
			MethodInfo m = FindMethod(target.GetType(), method, arg != null ? 1 : 0);
			if (m == null) return false;
			try {
				var ps = m.GetParameters();
				object r = m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
				if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, method);
			} catch (TargetInvocationException ex) {
				Exceptions.Add(ex.InnerException);
				Debug.LogException(ex.InnerException);
			}
			return true;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method) {
			var co = new Coroutine { owner = owner, method = method };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co) {
			co.waitUntil = null; co.resumeAt = 0;
			while (co.stack.Count > 0) {
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); } catch (Exception ex) { Exceptions.Add(ex); Debug.LogException(ex); more = false; co.stack.Clear(); }
				if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
				object y = e.Current;
				switch (y) {
					case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; return;
					case Coroutine inner: co.waitUntil = () => inner.done; return;
					case WWW www: co.waitUntil = () => www.isDone; return;
					case AsyncOperation op: co.waitUntil = () => op.isDone; return;
					case IEnumerator nested: co.stack.Push(nested); continue;
					default: co.resumeAt = Time.time + 1e-4f; return;
				}
			}
			co.done = true;
			coroutines.Remove(co);
		}

		// ---- the frame ----
		/// <summary>One frame: scene loads, the Destroys left from between frames, time, Start,
		/// FixedUpdate, Update, Invoke, coroutines, LateUpdate, then the Destroys that are due.</summary>
		public static void Step() {
			ProcessSceneLoads();
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
			Time.Advance(FrameTime);
			foreach (MonoBehaviour mb in Active()) if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in Active()) if (mb.started) Call(mb, "FixedUpdate", null);
			foreach (MonoBehaviour mb in Active()) if (mb.started) Call(mb, "Update", null);
			foreach (PendingInvoke i in invokes.Where(i => i.due <= Time.time).ToList()) {
				if (i.repeat > 0) i.due += Math.Max(i.repeat, FrameTime); else invokes.Remove(i);
				if (i.target) Call(i.target, i.method, null);
			}
			foreach (Coroutine co in coroutines.ToList())
				if (coroutines.Contains(co) && co.owner && (co.waitUntil != null ? co.waitUntil() : co.resumeAt <= Time.time)) Advance(co);
			foreach (MonoBehaviour mb in Active()) if (mb.started) Call(mb, "LateUpdate", null);
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
		}
		static List<MonoBehaviour> Active() => behaviours.Where(b => !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy).ToList();

		/// <summary>Runs frames for the given game time.</summary>
		public static void Run(float seconds) {
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Sends a message to every live, active behaviour (OnApplicationPause, OnApplicationQuit).</summary>
		public static void Broadcast(string method, object arg = null) {
			foreach (MonoBehaviour mb in behaviours.Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToList()) Call(mb, method, arg);
		}
	}
}

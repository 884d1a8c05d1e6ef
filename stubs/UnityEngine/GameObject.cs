// Stand-in for UnityEngine.GameObject: components, tags, layers, active state through the
// hierarchy (with Awake / OnEnable / OnDisable), finds by name and tag, and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed partial class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool dontDestroyOnLoad;
		internal bool isAsset;
		// A scene or prefab object that no scene file gives us: GetComponent adds what is asked.
		internal bool placeholder;
		/// <summary>
		/// This is a plain field that takes any string, unlike Unity's tag setter, which throws for
		/// a tag the project does not define.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] types) : this(name, false) {
			foreach (Type t in types) AddComponent(t);
		}
		internal GameObject(string name, bool quiet) {
			this.name = name;
			var tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.Register(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => !destroyed && !isAsset && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public bool isStatic;

		public void SetActive(bool value) {
			if (activeSelfFlag == value) return;
			var before = Engine.Snapshot(this);
			activeSelfFlag = value;
			Engine.AfterActiveChange(before);
		}
		internal void SetActiveQuiet(bool value) { activeSelfFlag = value; }
		internal void ActivateTree() { Engine.AfterActiveChange(Engine.Snapshot(this, assumeInactive: true)); }

		public bool CompareTag(string t) => tag == t;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t) {
			Component c = AddComponentQuiet(t);
			if (placeholder) Engine.FillPlaceholders(c);
			Engine.ComponentAdded(c);
			return c;
		}
		internal Component AddComponentQuiet(Type t) {
			// An abstract type is swapped for the first concrete type found that derives from it,
			// unlike Unity, which adds no component of an abstract type.
			if (t.IsAbstract) t = Engine.ConcreteTypeFor(t);
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
			return c;
		}

		public Component GetComponent(Type t) {
			foreach (Component c in components) if (!c.destroyed && t.IsInstanceOfType(c)) return c;
			// On a placeholder object a missing component is added and returned, unlike Unity,
			// which returns null.
			return placeholder && !destroyed && typeof(Component).IsAssignableFrom(t) ? AddComponent(t) : null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public Component[] GetComponents(Type t) => components.Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public Component GetComponentInChildren(Type t) => GetComponentInChildren(t, false);
		public Component GetComponentInChildren(Type t, bool includeInactive) {
			Component found = GetComponentsInChildren(t, includeInactive).FirstOrDefault();
			if (found == null && placeholder && (includeInactive || activeInHierarchy)) found = GetComponent(t);
			return found;
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) {
			var list = new List<Component>();
			Collect(t, includeInactive, list);
			return list.ToArray();
		}
		void Collect(Type t, bool includeInactive, List<Component> list) {
			if (destroyed || (!includeInactive && !activeInHierarchy)) return;
			list.AddRange(components.Where(c => !c.destroyed && t.IsInstanceOfType(c)));
			foreach (Transform child in transform.children) child.gameObject.Collect(t, includeInactive, list);
		}
		/// <summary>
		/// This also looks through inactive objects and destroyed components, unlike Unity, which
		/// returns only components on active objects.
		/// </summary>
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.components.OfType<T>().FirstOrDefault();
				if (c != null) return c;
			}
			return default;
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(mb, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(mb, method, value);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		// Finds among live, active objects; a name with '/' is a path from a root.
		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject root in Engine.LiveObjects().Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy)) {
					Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
					if (parts.Length == 1) return root;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.LiveObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}
}

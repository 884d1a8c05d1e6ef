// Stand-in for UnityEngine.Object: names, ids, Unity's "destroyed equals null", Destroy,
// Instantiate (a clone with its components' field values) and the finds over live objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }

	public partial class Object {
		static int nextId = 1;
		readonly int instanceId = nextId++;
		internal bool destroyed;
		string objectName = "";
		public HideFlags hideFlags;

		public virtual string name { get => objectName; set => objectName = value ?? ""; }
		public override string ToString() => name + " (" + GetType().Name + ")";
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => instanceId;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (!IsNull(o)) Engine.QueueDestroy(o, t); }
		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
		public static Object[] FindObjectsOfType(Type t) {
			if (t == typeof(GameObject)) return Engine.LiveObjects().Where(g => g.activeInHierarchy).ToArray();
			return Engine.LiveObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => t.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)).ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

		public static Object Instantiate(Object original) => Clone(original, null, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation, null);
		public static Object Instantiate(Object original, Transform parent) => Clone(original, null, null, parent);
		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position, rotation, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, null, null, parent);

		static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent) {
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				Object copy = (Object)Activator.CreateInstance(original.GetType());
				CopyFields(original, copy, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			if (parent != null) clone.transform.SetParent(parent, false);
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			foreach (var pair in map) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			clone.ActivateTree();
			return original is Component ? map[original] : clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map) {
			var go = new GameObject(source.name, true);
			go.placeholder = source.placeholder;
			go.tag = source.tag; go.layer = source.layer;
			go.SetActiveQuiet(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				map[c] = go.AddComponentQuiet(c.GetType());
				if (c is Behaviour b) ((Behaviour)map[c]).enabledFlag = b.enabledFlag;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		// Copies the fields a scene would serialise, and the rest, remapping references into the clone.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			// Unlike Unity's Instantiate, which copies only serialised fields, every instance
			// field is copied here, private ones included.
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType) {
				if (t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine" && (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform))) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(from);
					if (map != null && v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					else if (map != null && v is Object[] arr) {
						var copy = (Object[])Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
						for (int i = 0; i < arr.Length; i++) copy[i] = arr[i] != null && map.TryGetValue(arr[i], out Object m) ? m : arr[i];
						v = copy;
					}
					else if (map != null && v is System.Collections.IList list && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0])) {
						var copy = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
						foreach (Object item in list) copy.Add(item != null && map.TryGetValue(item, out Object m) ? m : item);
						v = copy;
					}
					f.SetValue(to, v);
				}
			}
		}
	}

	public partial class UnityException : Exception {
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

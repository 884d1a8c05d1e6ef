// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the component side of the
// object model, enabled state, Invoke, coroutines and messages (run by Engine's frame loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public partial class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name ?? ""; set { if (go != null) go.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;

		public Component GetComponent(Type t) => go.GetComponent(t);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public Component[] GetComponents(Type t) => go.GetComponents(t);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
		public Component GetComponentInChildren(Type t) => go.GetComponentInChildren(t);
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) => go.GetComponentsInChildren(t, includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

		public void SendMessage(string method) { go.SendMessage(method); }
		public void SendMessage(string method, object value) { go.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { go.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { go.SendMessage(method, value, options); }
		public void BroadcastMessage(string method) { go.BroadcastMessage(method); }
		public void BroadcastMessage(string method, object value) { go.BroadcastMessage(method, value); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) { go.BroadcastMessage(method, value, options); }
		public void BroadcastMessage(string method, SendMessageOptions options) { go.BroadcastMessage(method, options); }

		public Collider collider => go.GetComponent<Collider>();
		public Rigidbody rigidbody => go.GetComponent<Rigidbody>();
		public Camera camera => go.GetComponent<Camera>();
	}

	public partial class Behaviour : Component {
		internal bool enabledFlag = true;
		internal bool awoken, started;
		public bool enabled {
			get => enabledFlag;
			set {
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (go != null && go.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
		public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy;
	}

	public partial class MonoBehaviour : Behaviour {
		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.PendingInvoke { target = this, method = method, due = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.invokes.Add(new Engine.PendingInvoke { target = this, method = method, due = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == (object)this); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == method); }
		public bool IsInvoking() => Engine.invokes.Any(i => i.target == (object)this);
		public bool IsInvoking(string method) => Engine.invokes.Any(i => i.target == (object)this && i.method == method);

		/// <summary>
		/// The coroutine starts even when the game object is inactive, unlike Unity, which logs an
		/// error and starts nothing in that case.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string method) => StartCoroutine(method, null);
		public Coroutine StartCoroutine(string method, object value) {
			var m = Engine.FindMethod(GetType(), method, value != null ? 1 : 0);
			if (m == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started!"); return null; }
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null), method);
		}
	}

	public partial class YieldInstruction { }
	public sealed partial class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed partial class WaitForEndOfFrame : YieldInstruction { }
	public sealed partial class WaitForFixedUpdate : YieldInstruction { }

	// A running coroutine: its stack of enumerators and what it waits for.
	public sealed partial class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal Func<bool> waitUntil;
		internal bool done;
	}
}

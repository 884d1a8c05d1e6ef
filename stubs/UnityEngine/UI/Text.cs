// Stand-in for UnityEngine.UI: Text keeps its text and look; Button keeps its click listeners.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {
	public partial class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
		public int fontSize = 14;
		public Font font;
		public TextAnchor alignment;
		public bool raycastTarget = true;
	}
	public partial class Button : Behaviour {
		public Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();
		public class ButtonClickedEvent : UnityEvent { }
	}
}
namespace UnityEngine.Events {
	public delegate void UnityAction();
	public partial class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction a) { listeners.Add(a); }
		/// <summary>
		/// Runs only listeners added with AddListener; Unity's Invoke also runs persistent ones set
		/// in the editor.
		/// </summary>
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

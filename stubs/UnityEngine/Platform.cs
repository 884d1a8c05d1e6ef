// Stand-ins for the platform pieces that only a device or the Unity editor has: the Android Java
// bridge (this host has no Java runtime: calls answer nothing), asset bundles and their cache
// (none are downloaded here), render settings and fonts as plain state.
using System;

namespace UnityEngine {
	public partial class AndroidJavaObject : IDisposable {
		public AndroidJavaObject() { }
		public AndroidJavaObject(string className, params object[] args) { }
		public T Call<T>(string method, params object[] args) => default;
		public void Call(string method, params object[] args) { }
		public T GetStatic<T>(string field) => default;
		public void Dispose() { }
	}
	public partial class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) { }
	}

	public partial class AssetBundle : Object {
		public Object mainAsset;
		public void Unload(bool unloadAllLoadedObjects) { }
	}
	public static partial class Caching {
		public static bool ready => true;
	}
	public partial class WWW {
		public AssetBundle assetBundle => error == null ? new AssetBundle() : null;
	}

	public static partial class RenderSettings {
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
	}
	public partial class Font : Object { }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public partial class RectTransform : Transform {
		public Vector2 anchorMin, anchorMax, pivot, offsetMin, offsetMax, sizeDelta, anchoredPosition;
	}
}

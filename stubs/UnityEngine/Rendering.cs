// Stand-in for Unity's rendering, sound and animation components and assets. Nothing is drawn
// or heard: they keep the state the scripts set (enabled, colour, clip, playing) and answer it.
using System.Collections.Generic;

namespace UnityEngine {
	public partial class Camera : Behaviour {
		public float orthographicSize = 5f, fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f, aspect = 4f / 3f;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor;
		public Rect rect = new Rect(0, 0, 1, 1);
		// A plain top-down camera: screen (x, y) looks straight down at world (x, z).
		public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, 20f, p.y), Vector3.down);
	}

	public partial class Texture : Object { public int width = 1, height = 1; }
	public partial class Texture2D : Texture {
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Any non-empty array counts as loaded and width and height stay as they were, where Unity
		/// returns false for data it cannot decode.
		/// </summary>
		public bool LoadImage(byte[] data) => data != null && data.Length > 0;
		public void Apply() { }
		public byte[] EncodeToPNG() => new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' };
	}
	public partial class Shader : Object {
		/// <summary>
		/// Every name gives a new Shader, where Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}
	public partial class Material : Object {
		public Material() { }
		public Material(Material source) { shader = source?.shader; color = source?.color ?? Color.white; mainTexture = source?.mainTexture; name = source?.name; }
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public void SetColor(string n, Color c) { props[n] = c; if (n == "_Color") color = c; }
		public Color GetColor(string n) => props.TryGetValue(n, out object v) ? (Color)v : color;
		public void SetFloat(string n, float f) { props[n] = f; }
		public float GetFloat(string n) => props.TryGetValue(n, out object v) ? (float)v : 0f;
		public void SetTexture(string n, Texture t) { props[n] = t; if (n == "_MainTex") mainTexture = t; }
		public void SetTextureOffset(string n, Vector2 o) { mainTextureOffset = o; }
	}

	public partial class Renderer : Component {
		public bool enabled = true;
		Material[] mats = { new Material() };
		/// <summary>
		/// material and sharedMaterial return the same object here, while Unity's material getter
		/// first gives this renderer its own copy.
		/// </summary>
		public Material material { get => mats[0]; set => mats = new[] { value }; }
		public Material sharedMaterial { get => mats[0]; set => mats = new[] { value }; }
		public Material[] materials { get => mats; set => mats = value; }
		public Material[] sharedMaterials { get => mats; set => mats = value; }
		public bool isVisible => enabled && gameObject.activeInHierarchy;
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
		public int sortingOrder;
	}
	public partial class MeshRenderer : Renderer { }

	public partial class AudioClip : Object { public float length; }
	public partial class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 at) { }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public partial class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; }
	public partial class AnimationState {
		public string name;
		public float speed = 1f, time, normalizedTime, weight, length = 1f;
		public bool enabled;
		public WrapMode wrapMode;
	}
	// Keeps the named states and which one plays; a clip "ends" after its length in game time.
	public partial class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		float playStart;
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name };
		public bool Play() { return Play(clip?.name ?? ""); }
		public bool Play(string name) { playing = name; playStart = Time.time; this[name].enabled = true; return true; }
		public bool Play(string name, PlayMode mode) => Play(name);
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public void Sample() { }
		public bool IsPlaying(string name) => playing == name && isPlaying;
		public bool isPlaying => playing != null && (this[playing].wrapMode == WrapMode.Loop || Time.time - playStart < this[playing].length / System.Math.Max(0.01f, System.Math.Abs(this[playing].speed)));
	}
}

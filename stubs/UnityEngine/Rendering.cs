// Stand-in for Unity's rendering, sound and animation components and assets. Nothing is drawn
// or heard: they keep the state the scripts set (enabled, colour, clip, playing) and answer it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public partial class Camera : Behaviour {
		public static Camera main => Engine.LiveObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public static Camera[] allCameras => Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled).ToArray();
		public float orthographicSize = 5f, fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f, aspect = 4f / 3f;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor;
		public Rect rect = new Rect(0, 0, 1, 1);
		// A plain top-down camera: screen (x, y) looks straight down at world (x, z).
		public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, 20f, p.y), Vector3.down);
		public Vector3 WorldToScreenPoint(Vector3 w) => new Vector3(w.x, w.z, 0);
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, 0, p.y);
		public Vector3 WorldToViewportPoint(Vector3 w) => new Vector3(w.x / Screen.width, w.z / Screen.height, 0);
		public Vector3 ViewportToWorldPoint(Vector3 v) => new Vector3(v.x * Screen.width, 0, v.y * Screen.height);
	}

	public partial class Texture : Object { public int width = 1, height = 1; }
	public partial class Texture2D : Texture {
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public bool LoadImage(byte[] data) => data != null && data.Length > 0;
		public void Apply() { }
		public byte[] EncodeToPNG() => new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' };
	}
	public partial class Sprite : Object { }
	public partial class Shader : Object {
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
	public partial class Mesh : Object { public Vector3[] vertices = new Vector3[0]; }
	public partial class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public partial class Renderer : Component {
		public bool enabled = true;
		Material[] mats = { new Material() };
		public Material material { get => mats[0]; set => mats = new[] { value }; }
		public Material sharedMaterial { get => mats[0]; set => mats = new[] { value }; }
		public Material[] materials { get => mats; set => mats = value; }
		public Material[] sharedMaterials { get => mats; set => mats = value; }
		public bool isVisible => enabled && gameObject.activeInHierarchy;
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
		public int sortingOrder;
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SkinnedMeshRenderer : Renderer { }
	public partial class TrailRenderer : Renderer { public float time; }
	public partial class LineRenderer : Renderer { }
	public partial class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
	public partial class Light : Behaviour { public Color color = Color.white; public float intensity = 1f, range = 10f; }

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
	public partial class AudioListener : Behaviour {
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public partial class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; }
	public partial class AnimationState {
		public string name;
		public float speed = 1f, time, normalizedTime, weight, length = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationClip clip;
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
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade) { Play(name); }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public void Rewind() { playStart = Time.time; }
		public void Rewind(string name) { playStart = Time.time; }
		public void Sample() { }
		public bool IsPlaying(string name) => playing == name && isPlaying;
		public bool isPlaying => playing != null && (this[playing].wrapMode == WrapMode.Loop || Time.time - playStart < this[playing].length / System.Math.Max(0.01f, System.Math.Abs(this[playing].speed)));
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; this[name].length = c.length; }
		public int GetClipCount() => states.Count;
	}
	public partial class RuntimeAnimatorController : Object { }
	public partial class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		public string CurrentState { get; private set; }
		public void SetTrigger(string n) { parameters[n] = true; }
		public void ResetTrigger(string n) { parameters.Remove(n); }
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) => parameters.TryGetValue(n, out object v) && (bool)v;
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public int GetInteger(string n) => parameters.TryGetValue(n, out object v) ? (int)v : 0;
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) => parameters.TryGetValue(n, out object v) ? (float)v : 0f;
		public void Play(string state) { CurrentState = state; }
		public void Play(string state, int layer) { CurrentState = state; }
		public void Play(string state, int layer, float time) { CurrentState = state; }
	}

	public partial class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public bool loop, playOnAwake = true;
		public float duration = 1f, startLifetime = 1f, startSpeed = 1f, startSize = 1f, emissionRate = 10f, playbackSpeed = 1f;
		public Color startColor = Color.white;
		public bool enableEmission = true;
		public int particleCount => isPlaying ? 1 : 0;
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public bool IsAlive() => isPlaying;
		public bool IsAlive(bool withChildren) => isPlaying;
	}
}

// Stand-in for Unity's physics: colliders and rigidbodies as plain state (nothing moves by
// itself), contacts that the host reports, and Physics.Raycast against enabled BoxColliders'
// world boxes with the layer mask and distance applied.
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public partial class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		/// <summary>
		/// Any collider other than BoxCollider gets a zero-size box at its position here, so
		/// ClosestPointOnBounds returns that position, where Unity uses the collider's real shape.
		/// </summary>
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		public Vector3 ClosestPointOnBounds(Vector3 p) {
			Bounds b = bounds;
			return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
		}
	}
	public partial class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size));
	}
	public partial class MeshCollider : Collider { public bool convex; }

	public partial class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, detectCollisions = true;
		public bool useGravity = true;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f, sleepThreshold = 0.005f;
		public RigidbodyConstraints constraints;
		public CollisionDetectionMode collisionDetectionMode;
		public RigidbodyInterpolation interpolation;
		public Vector3 centerOfMass;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		/// <summary>
		/// Velocity changes even when isKinematic is set or constraints freeze the body, where
		/// Unity applies no force to a kinematic body.
		/// </summary>
		public void AddForce(Vector3 f, ForceMode mode) {
			velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration ? f * (mode == ForceMode.Acceleration ? Time.deltaTime : 1f)
				: f / mass * (mode == ForceMode.Force ? Time.deltaTime : 1f);
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public partial struct ContactPoint {
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}
	public partial class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
		public GameObject gameObject => collider?.gameObject;
		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
	}

	public partial struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
	}

	public partial struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string name) { int i = System.Array.IndexOf(names, name); return i; }
		public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
		public static int GetMask(params string[] layers) => layers.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
	}

	public static partial class Physics {
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Raycast(ray, out hit, distance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int mask = DefaultRaycastLayers) => Raycast(new Ray(origin, direction), out hit, distance, mask);
		public static bool Raycast(Ray ray, float distance = float.PositiveInfinity, int mask = DefaultRaycastLayers) => Raycast(ray, out _, distance, mask);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int mask) {
			hit = default;
			float best = distance;
			bool found = false;
			foreach (GameObject g in Engine.LiveObjects()) {
				if (!g.activeInHierarchy || (mask & (1 << g.layer)) == 0) continue;
				foreach (BoxCollider box in g.components.OfType<BoxCollider>()) {
					if (!box.enabled || box.destroyed) continue;
					// The ray in the box's own space, where the box is axis-aligned.
					Transform t = box.transform;
					Vector3 o = t.InverseTransformPoint(ray.origin) - box.center;
					Vector3 far = t.InverseTransformPoint(ray.origin + ray.direction) - box.center;
					Vector3 d = far - o;
					float tmin = 0, tmax = float.PositiveInfinity;
					bool miss = false;
					for (int a = 0; a < 3 && !miss; a++) {
						float half = box.size[a] / 2;
						if (System.Math.Abs(d[a]) < 1e-9f) { if (o[a] < -half || o[a] > half) miss = true; continue; }
						float t1 = (-half - o[a]) / d[a], t2 = (half - o[a]) / d[a];
						if (t1 > t2) (t1, t2) = (t2, t1);
						tmin = System.Math.Max(tmin, t1); tmax = System.Math.Min(tmax, t2);
						if (tmin > tmax) miss = true;
					}
					// A ray that starts inside a box gets tmin 0 and hits that box, whereas
					// Unity's Raycast ignores colliders that contain the origin.
					if (miss || tmin > best) continue;
					best = tmin; found = true;
					// The normal is always the reversed ray direction, not the face normal that
					// Unity reports.
					hit = new RaycastHit { collider = box, distance = tmin, point = ray.GetPoint(tmin), normal = -ray.direction };
				}
			}
			return found;
		}
	}
}

// Stand-in for the Unity engine, written for this project: drawing, sound and physics components.
// Nothing is drawn and no sound is made; these keep the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		Material instance;
		public bool enabled = true;
		public Material sharedMaterial;
		// A copy of the shared material, made on first use.
		public Material material
		{
			get
			{
				if (instance == null || !ReferenceEquals(instance, sharedMaterial)) {
					instance = sharedMaterial == null ? new Material("Default") : new Material(sharedMaterial);
					sharedMaterial = instance;
				}
				return instance;
			}
			set { sharedMaterial = instance = value; }
		}
		internal override void Copied() { instance = null; }
	}

	public class TrailRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector2[] uv = new Vector2[0];
	}

	public class MeshFilter : Component
	{
		Mesh instance;
		public Mesh sharedMesh;
		// A copy of the shared mesh, made on first use.
		public Mesh mesh
		{
			get
			{
				if (instance == null || !ReferenceEquals(instance, sharedMesh)) {
					instance = new Mesh { name = sharedMesh == null ? "Mesh" : sharedMesh.name, uv = sharedMesh == null ? new Vector2[0] : (Vector2[])sharedMesh.uv.Clone() };
					sharedMesh = instance;
				}
				return instance;
			}
			set { sharedMesh = instance = value; }
		}
		internal override void Copied() { instance = null; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material;
	}

	public class Animation : Behaviour
	{
		// What plays now: the clip name, "" for the default clip, null when stopped.
		public string playing { get; private set; }
		public bool Play() { playing = ""; return true; }
		/// <summary>
		/// Play always returns true and records the name even when no clip has it; Unity returns
		/// false when the animation cannot be played.
		/// </summary>
		public bool Play(string animationName) { playing = animationName; return true; }
		public void Stop() { playing = null; }
		/// <summary>
		/// Rewind does nothing here; Unity's sets every animation state back to its start.
		/// </summary>
		public void Rewind() { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Nothing is drawn; Unity draws gizmos in the editor's scene view.
		/// </summary>
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	public static class Screen
	{
		/// <summary>
		/// The size stays 960 by 640 unless the host sets it, while Unity reports the real screen.
		/// </summary>
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	// A perspective view along its transform's forward.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				// The camera component's enabled flag is not checked, though Unity's main takes
				// only an enabled camera.
				foreach (GameObject go in Engine.objects) if (go.live && go.tag == "MainCamera" && go.camera != null) return go.camera;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float HalfHeight { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }
		float Aspect { get { return Screen.width / (float)Screen.height; } }

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 v = ScreenToViewportPoint(p);
			Vector3 local = new Vector3((2 * v.x - 1) * HalfHeight * Aspect, (2 * v.y - 1) * HalfHeight, 1);
			// The ray starts at the camera's position; Unity's starts on the near clip plane.
			return new Ray(transform.position, transform.rotation * local);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 local = new Vector3((2 * v.x - 1) * HalfHeight * Aspect * v.z, (2 * v.y - 1) * HalfHeight * v.z, v.z);
			return transform.position + transform.rotation * local;
		}
		// Host side: the screen point at which this camera sees a world point.
		internal Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float x = local.x / (local.z * HalfHeight * Aspect), y = local.y / (local.z * HalfHeight);
			return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, local.z);
		}
	}

	// A blank clip: it has a length and no samples.
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		float startedAt = -1;
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		/// <summary>
		/// Pitch and looping are ignored, and a source without a clip counts as playing from Play
		/// to Stop, while Unity plays nothing without one.
		/// </summary>
		public bool isPlaying { get { return startedAt >= 0 && (clip == null || Engine.realTime - startedAt < clip.length); } }
		public void Play() { startedAt = Engine.realTime; }
		public void Stop() { startedAt = -1; }
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public static class AudioListener
	{
		public static float volume = 1f;
		// No sound is made here, so the spectrum is silent.
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	// The box of its transform: position ± lossyScale / 2, rotation ignored.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				return null;
			}
		}
		internal Vector3 min { get { return transform.position - Abs(transform.lossyScale) / 2; } }
		internal Vector3 max { get { return transform.position + Abs(transform.lossyScale) / 2; } }
		static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public float mass = 1f;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode) {
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddTorque(Vector3 torque) { angularVelocity += torque * (Time.fixedDeltaTime / mass); }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 away = transform.position - (position - Vector3.up * upwardsModifier);
			float falloff = radius > 0 ? Mathf.Clamp01(1 - away.magnitude / radius) : 1;
			AddForce(away.normalized * force * falloff);
		}
		public bool IsSleeping() { return velocity.sqrMagnitude < 0.0025f; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<long> ignoredLayers = new HashSet<long>();
		internal static HashSet<Tuple<Collider, Collider>> ignoredPairs = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreLayerCollision(int a, int b) { ignoredLayers.Add(Math.Min(a, b) * 32L + Math.Max(a, b)); }
		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignoredPairs.Add(Tuple.Create(a, b));
			ignoredPairs.Add(Tuple.Create(b, a));
		}
		internal static bool Ignored(Collider a, Collider b)
		{
			int la = a.gameObject.layer, lb = b.gameObject.layer;
			return ignoredLayers.Contains(Math.Min(la, lb) * 32L + Math.Max(la, lb)) || ignoredPairs.Contains(Tuple.Create(a, b));
		}

		// The nearest collider on a layer in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (Collider c in Engine.Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				// An origin inside a box hits it at distance 0; Unity's raycasts miss colliders
				// that contain their origin.
				if (Intersect(ray, c.min, c.max, out d) && d <= best) {
					best = d;
					hit = new RaycastHit { collider = c };
				}
			}
			return hit.collider != null;
		}

		static bool Intersect(Ray ray, Vector3 min, Vector3 max, out float distance)
		{
			float near = 0, far = float.MaxValue;
			distance = 0;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-8f) {
					if (o < min[i] || o > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Engine.Colliders().FindAll(c => {
				Vector3 mn = c.min, mx = c.max;
				Vector3 p = new Vector3(Mathf.Clamp(position.x, mn.x, mx.x), Mathf.Clamp(position.y, mn.y, mx.y), Mathf.Clamp(position.z, mn.z, mx.z));
				return (p - position).magnitude <= radius;
			}).ToArray();
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}
	}
}

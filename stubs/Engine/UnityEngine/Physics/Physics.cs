// Stand-in for the engine's physics (Physics, RaycastHit, Rigidbody, colliders): bodies and colliders hold their settings; nothing is simulated and every cast answers "no hit"; a trigger raises OnTriggerEnter when it starts to overlap a collider (box and sphere bounds, unrotated), one of the two on a Rigidbody.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public int triangleIndex { get; set; }
		public Collider collider { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		static Physics() { EngineHost.OnReset += () => { gravity = new Vector3(0f, -9.81f, 0f); s_touching.Clear(); }; }
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => false;
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default; return false; }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) => false;
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { hitInfo = default; return false; }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default; return false; }
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) => new RaycastHit[0];
		public static bool CheckSphere(Vector3 position, float radius, int layerMask) => false;

		static readonly HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

		/// <summary>Once a frame: OnTriggerEnter(other) to both objects of each pair that began to overlap.</summary>
		internal static void RaiseTriggers()
		{
			var colliders = new List<Collider>();
			foreach (var go in Runtime.AllObjects())
				if (go.activeInHierarchy)
					foreach (var c in go.GetComponents<Collider>())
						if (c.enabled && !(c is MeshCollider)) colliders.Add(c);
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || a.gameObject.GetComponents<Rigidbody>().Length + b.gameObject.GetComponents<Rigidbody>().Length == 0) continue;
					Bounds(a, out Vector3 amin, out Vector3 amax);
					Bounds(b, out Vector3 bmin, out Vector3 bmax);
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					touching.Add((a, b));
					if (s_touching.Contains((a, b))) continue;
					Send(a, b);
					Send(b, a);
				}
			s_touching.Clear();
			s_touching.UnionWith(touching);
		}

		static void Send(Collider to, Collider other)
		{
			foreach (var mb in to.gameObject.GetComponents<MonoBehaviour>())
				if (mb.isActiveAndEnabled && to.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy) Runtime.CallMethod(mb, "OnTriggerEnter", new object[] { other }, true);
		}

		static void Bounds(Collider c, out Vector3 min, out Vector3 max)
		{
			Vector3 scale = c.transform.lossyScale, half, centre = c.transform.position;
			if (c is BoxCollider box) { centre = c.transform.TransformPoint(box.center); half = new Vector3(box.size.x * scale.x, box.size.y * scale.y, box.size.z * scale.z) * 0.5f; }
			else { float r = ((SphereCollider)c).radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z))); half = new Vector3(r, r, r); }
			min = centre - new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
			max = centre + new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
		}
	}

	public class Rigidbody : Component
	{
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool detectCollisions { get; set; } = true;
		public RigidbodyInterpolation interpolation { get; set; }
		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public Vector3 velocity { get; set; }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode) { }
	}

	public class Collider : Component
	{
		static Collider() { EngineHost.OnFrame += Physics.RaiseTriggers; }
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; } = new Mesh();
	}
}

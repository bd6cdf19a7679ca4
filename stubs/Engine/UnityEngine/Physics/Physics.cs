// Stand-in for the engine's physics (Physics, RaycastHit, Rigidbody, colliders): bodies and colliders hold their settings; nothing is simulated; casts hit the enabled colliders of the masked layers (box, sphere, mesh triangles; a sphere cast widens a box or sphere by its radius, a mesh not; a ray misses the box or sphere it starts in); a trigger raises OnTriggerEnter when it starts to overlap a collider (box and sphere bounds, unrotated), one of the two on a Rigidbody.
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
		/// <summary>
		/// This is always the collider's transform here. In Unity, when the hit collider is
		/// attached to a Rigidbody, it is that Rigidbody's transform instead.
		/// </summary>
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		static Physics() { EngineHost.OnReset += () => { gravity = new Vector3(0f, -9.81f, 0f); s_touching.Clear(); }; }
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(origin, direction, out _, maxDistance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) => SphereCast(origin, 0f, direction, out hitInfo, maxDistance, layerMask);
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) => Linecast(start, end, out _, layerMask);
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) => Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
		/// <summary>
		/// If the sphere already overlaps a box or sphere collider at the origin, this reports a
		/// hit at distance 0 (see BoxCollider.Hit and SphereCollider.Hit), and CheckSphere relies
		/// on this. Unity's SphereCast does not detect colliders the sphere starts in.
		/// </summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			hitInfo.distance = float.PositiveInfinity;
			foreach (var h in SphereCastAll(origin, radius, direction, maxDistance, layerMask))
				if (h.distance < hitInfo.distance) hitInfo = h;
			return hitInfo.collider != null;
		}
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			if (direction.sqrMagnitude == 0f) return hits.ToArray();
			var ray = new Ray(origin, direction);
			foreach (var go in Runtime.AllObjects())
				if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
					foreach (var c in go.GetComponents<Collider>())
						if (c.Cast(ray, radius, maxDistance, out RaycastHit h)) hits.Add(h);
			return hits.ToArray();
		}
		/// <summary>Whether a collider of the masked layers lies within <paramref name="radius"/> of the point (a ray from it in any direction would start inside).</summary>
		public static bool CheckSphere(Vector3 position, float radius, int layerMask) => SphereCast(position, radius, Vector3.up, out _, 0f, layerMask);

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
					// Only Rigidbody components on the colliders' own objects count here. Unity
					// also counts a Rigidbody on a parent object that the collider is attached to.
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
			// Disabled behaviours are skipped here, while Unity sends trigger messages to disabled
			// MonoBehaviours as well.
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
		/// <summary>
		/// This does nothing. Unity applies a force that pushes the body away from
		/// explosionPosition and weakens with distance out to explosionRadius.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode) { }
	}

	public class Collider : Component
	{
		static Collider() { EngineHost.OnFrame += Physics.RaiseTriggers; }
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Cast(ray, 0f, maxDistance, out hitInfo);

		/// <summary>The first point along the ray within maxDistance where a sphere of this radius touches the collider (distance 0 when it starts touching).</summary>
		internal bool Cast(Ray ray, float radius, float maxDistance, out RaycastHit hit)
		{
			hit = default;
			if (!enabled || !Hit(ray, radius, out float distance, out Vector3 normal, out int triangle) || distance > maxDistance) return false;
			hit = new RaycastHit { point = ray.origin + ray.direction * distance, normal = normal, distance = distance, triangleIndex = triangle, collider = this };
			return true;
		}

		internal virtual bool Hit(Ray ray, float radius, out float distance, out Vector3 normal, out int triangle) { distance = 0f; normal = default; triangle = -1; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }

		/// <summary>Slab test in the box's own space (its half size widened by the radius, in world units).</summary>
		internal override bool Hit(Ray ray, float radius, out float distance, out Vector3 normal, out int triangle)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center, d = transform.InverseTransformDirection(ray.direction), s = transform.lossyScale;
			float near = float.NegativeInfinity, far = float.PositiveInfinity; int axis = 0; float sign = 0f;
			distance = 0f; normal = default; triangle = -1;
			for (int i = 0; i < 3; i++)
			{
				float scale = Mathf.Abs(s[i]), half = size[i] * 0.5f + (scale > 0f ? radius / scale : 0f), oi = o[i] * scale, di = d[i];
				half *= scale;
				if (Mathf.Abs(di) < 1e-8f) { if (Mathf.Abs(oi) > half) return false; continue; }
				float t1 = (-half - oi) / di, t2 = (half - oi) / di;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > near) { near = t1; axis = i; sign = di > 0f ? -1f : 1f; }
				far = Mathf.Min(far, t2);
				if (near > far || far < 0f) return false;
			}
			if (near < 0f && radius == 0f) return false;
			distance = Mathf.Max(near, 0f);
			Vector3 n = Vector3.zero; n[axis] = sign;
			normal = near > 0f ? transform.TransformDirection(n) : -ray.direction;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;

		internal override bool Hit(Ray ray, float castRadius, out float distance, out Vector3 normal, out int triangle)
		{
			Vector3 scale = transform.lossyScale, c = transform.position, o = ray.origin - c;
			float r = radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z))) + castRadius;
			float b = Vector3.Dot(o, ray.direction), q = o.sqrMagnitude - r * r, disc = b * b - q;
			distance = 0f; normal = -ray.direction; triangle = -1;
			if (q <= 0f) return castRadius > 0f;
			if (b > 0f || disc < 0f) return false;
			distance = -b - Mathf.Sqrt(disc);
			normal = (o + ray.direction * distance).normalized;
			return true;
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; } = new Mesh();

		/// <summary>The nearest triangle of the mesh (in world space) that the ray crosses; the cast's radius is not applied.</summary>
		internal override bool Hit(Ray ray, float radius, out float distance, out Vector3 normal, out int triangle)
		{
			Vector3[] v = sharedMesh.vertices; int[] t = sharedMesh.triangles;
			distance = float.PositiveInfinity; normal = default; triangle = -1;
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 a = transform.TransformPoint(v[t[i]]), e1 = transform.TransformPoint(v[t[i + 1]]) - a, e2 = transform.TransformPoint(v[t[i + 2]]) - a;
				Vector3 p = Vector3.Cross(ray.direction, e2); float det = Vector3.Dot(e1, p);
				// Triangles are hit from either side here, only near-parallel ones are skipped,
				// and the normal is turned to face the ray. Unity ignores the back faces of a mesh
				// collider while Physics.queriesHitBackfaces is false, which is its default.
				if (Mathf.Abs(det) < 1e-8f) continue;
				Vector3 s = ray.origin - a; float u = Vector3.Dot(s, p) / det;
				Vector3 qv = Vector3.Cross(s, e1); float w = Vector3.Dot(ray.direction, qv) / det, d = Vector3.Dot(e2, qv) / det;
				if (u < 0f || w < 0f || u + w > 1f || d < 0f || d >= distance) continue;
				distance = d; triangle = i / 3;
				normal = Vector3.Cross(e1, e2).normalized;
				if (Vector3.Dot(normal, ray.direction) > 0f) normal = -normal;
			}
			return triangle >= 0;
		}
	}
}

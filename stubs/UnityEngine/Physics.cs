// A plain stand-in for Unity's engine (nothing drawn or heard): gravity and drag on rigidbodies, ray casts on box and sphere colliders.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		internal Vector3 origin, direction;
		internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
	public struct RaycastHit
	{
		internal Collider mCollider;
		internal Vector3 mPoint;
		public Collider collider => mCollider;
		/// <summary>
		/// In this stub this is always the collider's own transform, while Unity returns the
		/// transform of the attached Rigidbody when the collider has one.
		/// </summary>
		public Transform transform => mCollider?.transform;
		public Vector3 point => mPoint;
	}

	public class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		// The nearest enabled collider on an active object (layer 2, "Ignore Raycast", excluded).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float best = maxDistance;
			foreach (var c in Engine.sComps)
				if (c is Collider col && col.enabled && !c.mDestroyed && c.mGo.layer != 2 && c.mGo.activeInHierarchy
					&& col.Hit(ray, out float d) && (d < best || hitInfo.mCollider is null && d <= best))
				{
					best = d;
					hitInfo = new RaycastHit { mCollider = col, mPoint = ray.origin + ray.direction * d };
				}
			return !(hitInfo.mCollider is null);
		}
		internal static void Step(float dt)
		{
			foreach (var c in Engine.sComps.ToArray())
				if (c is Rigidbody body && !body.isKinematic && !c.mDestroyed && c.mGo.activeInHierarchy)
				{
					body.velocity = (body.velocity + gravity * dt) * (1 / (1 + body.drag * dt));
					body.transform.position += body.velocity * dt;
				}
		}
	}

	public class Physics2D
	{
		// Of the enabled BoxCollider2Ds on active objects holding the point, the one with the lowest z.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D found = null;
			// This stub tests colliders on every layer. Unity's OverlapPoint uses its default
			// layer mask, which leaves out the Ignore Raycast layer.
			foreach (var c in Engine.sComps)
				if (c is BoxCollider2D box && box.Live && box.Holds(point) && (found is null || c.transform.position.z < found.transform.position.z))
					found = box;
			return found;
		}
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float mass { get; set; } = 1;
		public float drag { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
	}

	// A box in its transform's space (rotation and scale included); a ray starting inside does not hit.
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
		internal override bool Hit(Ray ray, out float distance)
		{
			distance = 0;
			var t = transform;
			Vector3 o = t.InversePoint(ray.origin), e = t.InversePoint(ray.origin + ray.direction) - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lo = center[i] - size[i] / 2, hi = center[i] + size[i] / 2;
				if (Math.Abs(e[i]) < 1e-9f) { if (o[i] < lo || o[i] > hi) return false; continue; }
				float a = (lo - o[i]) / e[i], b = (hi - o[i]) / e[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public sealed class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		internal override bool Hit(Ray ray, out float distance)
		{
			var s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			var oc = ray.origin - transform.position;
			float b = Vector3.Dot(oc, ray.direction), c = Vector3.Dot(oc, oc) - r * r, disc = b * b - c;
			distance = -b - (float)Math.Sqrt(Math.Max(disc, 0));
			return c > 0 && disc >= 0 && distance >= 0;
		}
	}

	public class Collider2D : Behaviour { }
	public sealed class BoxCollider2D : Collider2D
	{
		internal Vector2 mSize = new Vector2(1, 1);   // Unity's default box, scaled by the transform
		internal bool Holds(Vector2 p)
		{
			var l = transform.InversePoint(new Vector3(p.x, p.y, transform.position.z));
			return Math.Abs(l.x) <= mSize.x / 2 && Math.Abs(l.y) <= mSize.y / 2;
		}
	}

	public class Collision { public Collider collider { get; internal set; } }

	[RequireComponent(typeof(Rigidbody))]
	public class Joint : Component { public Rigidbody connectedBody { get; set; } }
	public class CharacterJoint : Joint   // settings only: there is no joint solver
	{
		public Vector3 swingAxis { get; set; } = new Vector3(0, 1, 0);
		public SoftJointLimit swing1Limit { get; set; }
		public SoftJointLimit lowTwistLimit { get; set; }
		public SoftJointLimit highTwistLimit { get; set; }
	}
	public struct SoftJointLimit { public float limit { get; set; } }
	public class PhysicMaterial : Object { }
}

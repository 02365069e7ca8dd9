// Stand-in for the Unity 3.x engine: plain physics. Colliders are boxes (their bounds); a ray
// hits the nearest collider it crosses from outside; trigger colliders send OnTriggerEnter and
// OnTriggerExit, to both objects, when another collider's bounds come in or go out.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders()
		{
			return Scene.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(origin, direction, out _, Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return Raycast(origin, direction, out _, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			var d = direction.normalized;
			float best = distance;
			// as in Unity, a ray without a layer mask passes through layer 2 (Ignore Raycast)
			foreach (var c in Colliders().Where(c => !c.isTrigger && c.gameObject.layer != 2))
			{
				if (!Enter(origin, d, c.Min, c.Max, out float t, out Vector3 n) || t > best) continue;
				best = t;
				hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = n };
			}
			return hitInfo.collider != null;
		}

		// slab test: where the ray enters the box from outside
		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter, out Vector3 normal)
		{
			tEnter = float.NegativeInfinity; float tExit = float.PositiveInfinity; normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Mathf.Abs(di) < 1e-8f) { if (oi < lo || oi > hi) return false; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { var s = t1; t1 = t2; t2 = s; }
				if (t1 > tEnter)
				{
					tEnter = t1;
					normal = i == 0 ? new Vector3(-Mathf.Sign(di), 0, 0) : i == 1 ? new Vector3(0, -Mathf.Sign(di), 0) : new Vector3(0, 0, -Mathf.Sign(di));
				}
				tExit = Mathf.Min(tExit, t2);
			}
			return tEnter > 0 && tEnter <= tExit;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		internal static void CheckTriggers()
		{
			var all = Colliders().ToList();
			foreach (var trigger in all.Where(c => c.isTrigger))
				foreach (var other in all)
				{
					// Any two enabled colliders on different objects are compared here. Unity
					// would need a rigidbody on at least one of them, and it sends OnTriggerStay
					// to a pair that stays inside, which this stub never does.
					if (other == trigger || other.gameObject == trigger.gameObject) continue;
					var pair = (trigger, other);
					bool inside = Overlap(trigger, other);
					if (inside && touching.Add(pair)) Send("OnTriggerEnter", trigger, other);
					else if (!inside && touching.Remove(pair)) Send("OnTriggerExit", trigger, other);
				}
			touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
		}
		static void Send(string message, Collider trigger, Collider other)
		{
			if (!trigger.destroyed) trigger.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			if (!other.destroyed && !other.isTrigger) other.gameObject.SendMessage(message, trigger, SendMessageOptions.DontRequireReceiver);
		}
		internal static void Reset() { touching.Clear(); }
	}
}

// Stand-in for the engine's physics: bodies keep what they are given (the host moves them), a raycast
// tests boxes that the host gives, and collision-ignore requests are recorded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }
	public enum RigidbodyConstraints { None = 0 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool freezeRotation, useGravity = true, detectCollisions = true;
		public RigidbodyConstraints constraints;
		public float angularDrag = 0.05f, maxAngularVelocity = 7;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>Adds to the angular velocity: at once for an impulse, times deltaTime for a force.</summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			angularVelocity += mode == ForceMode.Impulse ? torque : torque * Time.deltaTime;
		}
	}

	public class Collider : Component { public bool enabled = true; }

	/// <summary>Its box (center and size around the object's position) is what a raycast can hit.</summary>
	public class BoxCollider : Collider { public Vector3 center, size; }

	public class Joint : Component { }
	public class HingeJoint : Joint { }
	public class ConfigurableJoint : Joint { }

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) { return Host.Layers.TryGetValue(layerName, out int layer) ? layer : -1; }
	}

	public static class Physics
	{
		/// <summary>Ignore requests as they were made: (collider or layer, collider or layer, ignore).</summary>
		public static readonly List<Tuple<object, object, bool>> ignored = new List<Tuple<object, object, bool>>();

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { ignored.Add(Tuple.Create<object, object, bool>(a, b, ignore)); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignored.Add(Tuple.Create<object, object, bool>(layer1, layer2, ignore)); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float best = float.MaxValue;
			foreach (BoxCollider box in Host.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()))
			{
				if (!box.enabled || box.size == Vector3.zero) continue;
				Vector3 min = box.transform.position + box.center - box.size * 0.5f, max = min + box.size;
				float enter = 0, exit = maxDistance;
				if (Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit) && Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit)
					&& Slab(origin.z, direction.z, min.z, max.z, ref enter, ref exit) && enter < best)
				{
					best = enter;
					hitInfo = new RaycastHit { collider = box, distance = enter };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float dir, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(dir) < 1e-6f) return origin >= min && origin <= max;
			float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}
	}
}

// Stand-in for the Unity engine: plain box physics. Bodies move by their velocity, less their drag,
// each fixed step, colliders are world-space boxes, overlaps send collision and trigger messages,
// rays hit the nearest box. No gravity and no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Simulate moves each body and drives each wheel, then compares every collider pair's world
	/// box with the last step's pairs to choose enter, stay and exit messages; the step is a fixed
	/// 0.02, unlike Unity's changeable Time.fixedDeltaTime.
	/// </summary>
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public float mass = 1;
		public float drag;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.VelocityChange) velocity += force;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else if (mode == ForceMode.Acceleration) velocity += force * Physics.step;
			else velocity += force / mass * Physics.step;
		}
		// Drag takes drag x step of the velocity away each step, then the body moves by its velocity.
		internal void Move(float dt)
		{
			// Angular velocity and the FreezeRotation flags are never applied, unlike Unity, which
			// turns the body by its angular velocity.
			if (isKinematic || velocity == Vector3.zero) return;
			velocity *= Math.Max(0, 1 - drag * dt);
			Vector3 d = velocity * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) d.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) d.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) d.z = 0;
			transform.position += d;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.gameObject.rigidbody;
					if (r != null) return r;
				}
				return null;
			}
		}
		internal virtual Vector3 boxCenter { get { return Vector3.zero; } }
		internal virtual Vector3 boxSize { get { return Vector3.one; } }
		/// <summary>
		/// Returns the axis-aligned world box around the transformed corners, so a rotated box acts
		/// larger, unlike Unity, which uses the rotated box.
		/// </summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			Vector3 h = boxSize * 0.5f;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = boxCenter + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
				Vector3 w = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 boxCenter { get { return center; } }
		internal override Vector3 boxSize { get { return size; } }
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	// Holds its settings; its rpm follows the body's forward speed, and its torques and steer angle
	// push, slow and turn the body a little each fixed step.
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
		public float rpm { get; private set; }
		/// <summary>
		/// Friction curves and suspension are ignored, and torque adds speed as torque over mass
		/// without the radius, unlike Unity's wheel model.
		/// </summary>
		internal void Drive(float dt)
		{
			Rigidbody body = attachedRigidbody;
			if (body == null || body.isKinematic) return;
			Transform t = body.transform;
			body.velocity += t.forward * (motorTorque / body.mass * dt);
			body.velocity = Vector3.MoveTowards(body.velocity, Vector3.zero, brakeTorque / body.mass * dt);
			float speed = Vector3.Dot(body.velocity, t.forward);
			if (steerAngle != 0)
			{
				Quaternion turn = Quaternion.AngleAxis(steerAngle * speed * dt / 5f, Vector3.up);
				t.rotation = turn * t.rotation;
				body.velocity = turn * body.velocity;
			}
			rpm = speed / (2 * Mathf.PI * radius) * 60;
		}
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		internal const float step = 0.02f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() { touching.Clear(); }

		internal static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && !(c is WheelCollider) && ((Collider)c).enabled) list.Add((Collider)c);
			return list;
		}

		internal static void Simulate()
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is Rigidbody) ((Rigidbody)c).Move(step);
					else if (c is WheelCollider && ((WheelCollider)c).enabled) ((WheelCollider)c).Drive(step);
				}
			}
			List<Collider> cols = Colliders();
			int n = cols.Count;
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++) { cols[i].Bounds(out mins[i], out maxs[i]); bodies[i] = cols[i].attachedRigidbody; }
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j]) continue;
					if (maxs[i].x < mins[j].x || maxs[j].x < mins[i].x || maxs[i].y < mins[j].y || maxs[j].y < mins[i].y
						|| maxs[i].z < mins[j].z || maxs[j].z < mins[i].z) continue;
					(Collider, Collider) pair = (cols[i], cols[j]);
					now.Add(pair);
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					// OnCollisionStay is never sent, unlike Unity.
					if (!touching.Contains(pair)) Send(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
					else if (trigger) Send(pair, "OnTriggerStay");
				}
			foreach ((Collider, Collider) pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy)
					Send(pair, pair.Item1.isTrigger || pair.Item2.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
			touching = now;
		}

		static void Send((Collider, Collider) pair, string message)
		{
			SendTo(pair.Item1, pair.Item2, message);
			SendTo(pair.Item2, pair.Item1, message);
		}
		static void SendTo(Collider self, Collider other, string message)
		{
			if (!self || !other) return;
			object arg = other;
			if (message.StartsWith("OnCollision"))
				arg = new Collision { collider = other, contacts = new[] { new ContactPoint { otherCollider = other } } };
			GameObject target = self.gameObject;
			Engine.SendMessage(target, message, arg);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != target) Engine.SendMessage(body.gameObject, message, arg);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			// Mask -1 takes all layers, unlike Unity's default mask, which skips the Ignore
			// Raycast layer.
			return Raycast(origin, direction, out hitInfo, distance, -1);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max;
				c.Bounds(out min, out max);
				float enter;
				if (!Slab(origin, d, min, max, out enter) || enter > best) continue;
				best = enter;
				found = true;
				hitInfo = new RaycastHit { collider = c, distance = enter, point = origin + d * enter };
			}
			return found;
		}
		// Entry distance of a ray into a box; a ray that starts inside the box does not hit it.
		static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float enter)
		{
			float t0 = 0, t1 = float.MaxValue;
			enter = 0;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				if (os[i] < mins[i] || os[i] > maxs[i]) inside = false;
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				if (a > b) { float s = a; a = b; b = s; }
				t0 = Math.Max(t0, a);
				t1 = Math.Min(t1, b);
				if (t0 > t1) return false;
			}
			enter = t0;
			return !inside;
		}
	}
}

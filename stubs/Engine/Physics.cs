// Stand-in for the Unity engine's physics: every collider is a sphere at its object's position,
// rigidbodies fall and move by their velocity, and contacts are sent as the engine's messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class CharacterController : Collider { }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders =>
			Engine.Live.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		/// <summary>The nearest collider the ray meets within distance, not one it starts inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			var d = direction.normalized;
			float best = distance;
			foreach (var c in Colliders)
			{
				var toCentre = c.transform.position - origin;
				if (toCentre.magnitude <= c.radius)
					continue;
				float along = Vector3.Dot(toCentre, d);
				float squared = c.radius * c.radius - (toCentre.magnitude * toCentre.magnitude - along * along);
				if (along <= 0 || squared < 0)
					continue;
				float t = along - (float)Math.Sqrt(squared);
				if (t > best)
					continue;
				best = t;
				var point = origin + d * t;
				hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = t, collider = c };
			}
			return hitInfo.collider != null;
		}

		internal static void Step(float dt)
		{
			foreach (var body in Engine.Live.Select(o => o.rigidbody).Where(b => b != null).ToList())
			{
				if (body.useGravity)
					body.velocity += new Vector3(0, -9.81f, 0) * dt;
				body.transform.position += body.velocity * dt;
			}
			var all = Colliders;
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Overlaps are only reported; nothing pushes colliders apart or stops a
					// falling body, unlike Unity's physics.
					if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					// This is sent on every step while a CharacterController overlaps something,
					// even when it is not moving, whereas Unity sends it only from
					// CharacterController.Move.
					if (a is CharacterController)
						Engine.Send(a.gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = b.gameObject, collider = b }, false);
					if (b is CharacterController)
						Engine.Send(b.gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = a.gameObject, collider = a }, false);
					if (!touching.Contains((a, b)) && (a.rigidbody != null || b.rigidbody != null))
					{
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject }, false);
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject }, false);
					}
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		internal static void Reset() => touching.Clear();
	}
}

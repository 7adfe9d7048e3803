// Stand-in for Unity 4's physics and camera: plain bodies with no gravity, sphere triggers, rays,
// and a camera of 800 x 600 pixels with a 60° field of view. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		Vector3 angularVelocity, force, torque;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		public void AddTorque(Vector3 torque)
		{
			this.torque += torque;
		}

		/// <summary>
		/// Mass 1: the forces of the last frame act in this step.
		/// </summary>
		internal void Move()
		{
			velocity += force * 0.02f;
			angularVelocity += torque * 0.02f;
			force = torque = Vector3.zero;
			if (!isKinematic)
			{
				transform.position += velocity * 0.02f;
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * 0.02f * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
			}
		}
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Moves the bodies, then sends OnTriggerEnter for each pair of colliders that begins to
		/// overlap, where at least one has a body and not the same one.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody body in SceneManager.Active<Rigidbody>())
			{
				body.Move();
			}
			List<SphereCollider> colliders = SceneManager.Active<SphereCollider>();
			List<Rigidbody> bodies = colliders.Select(c => c.GetComponentInParent<Rigidbody>()).ToList();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					if (bodies[i] == bodies[j] || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
					{
						continue;
					}
					overlapping.Add((a, b));
					overlapping.Add((b, a));
					if (!touching.Contains((a, b)))
					{
						SceneManager.Send(a.gameObject, "OnTriggerEnter", b);
						SceneManager.Send(b.gameObject, "OnTriggerEnter", a);
					}
				}
			}
			touching = overlapping;
		}

		/// <summary>
		/// The nearest collider on the ray, leaving out those that hold the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (SphereCollider c in SceneManager.Active<SphereCollider>())
			{
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, d);
				float miss = toCentre.sqrMagnitude - along * along;
				if (toCentre.magnitude <= c.radius || along < 0 || miss > c.radius * c.radius)
				{
					continue;
				}
				float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss);
				if (distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		const float width = 800, height = 600;
		static readonly float tanHalfHeight = (float)Math.Tan(Math.PI / 6), tanHalfWidth = tanHalfHeight * width / height;

		/// <summary>
		/// Screen pixels (origin bottom left) and z, the distance along the camera's forward.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3((position.x / width * 2 - 1) * tanHalfWidth * position.z, (position.y / height * 2 - 1) * tanHalfHeight * position.z, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * tanHalfWidth) + 1) / 2 * width, (local.y / (local.z * tanHalfHeight) + 1) / 2 * height, local.z);
		}
	}
}

// Engine stand-in: plain physics. Colliders are spheres with a radius, the ground is y = 0, and a
// collider that starts to overlap another sends OnCollisionEnter to both objects.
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

	public class CharacterController : Collider
	{
		// Speed in units per second, along the ground.
		public void SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
		}

		// Whether the last Move ended on the ground.
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0;
			position.y = Math.Max(position.y, 0);
			transform.position = position;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform;
	}

	public struct LayerMask
	{
		// Set by the project's settings, here by the host.
		public static string[] layerNames = new string[32];

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(layerNames, layerName);
		}
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static Collider[] Live()
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
		}

		// The nearest collider that the ray enters within distance; one that holds the origin is skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 ray = direction.normalized;
			foreach (Collider collider in Live())
			{
				Vector3 toCenter = collider.transform.position - origin;
				float along = Vector3.Dot(toCenter, ray);
				float across = toCenter.sqrMagnitude - along * along;
				if (toCenter.magnitude <= collider.radius || along < 0 || across > collider.radius * collider.radius)
					continue;
				float enter = along - (float)Math.Sqrt(collider.radius * collider.radius - across);
				if (enter <= distance)
				{
					distance = enter;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Live().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Vector3.Distance(position, c.transform.position) < radius + c.radius).ToArray();
		}

		internal static void Collide()
		{
			Collider[] all = Live();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					if (Vector3.Distance(all[i].transform.position, all[j].transform.position) >= all[i].radius + all[j].radius)
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(all[i], all[j]);
					now.Add(pair);
					if (!touching.Contains(pair))
					{
						all[i].gameObject.SendMessage("OnCollisionEnter", Hit(all[j]));
						all[j].gameObject.SendMessage("OnCollisionEnter", Hit(all[i]));
					}
				}
			touching = now;
		}

		static Collision Hit(Collider other)
		{
			return new Collision { gameObject = other.gameObject, collider = other, transform = other.transform };
		}
	}
}

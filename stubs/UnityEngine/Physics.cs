// Stand-in for the Unity engine: bodies that move by their velocity, box colliders and ray casts; no collision solving.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool useGravity = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	// Made by the host, which sends it with OnCollisionEnter.
	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;

		public Collision(Vector3 relativeVelocity, Vector3 point)
		{
			this.relativeVelocity = relativeVelocity;
			contacts = new ContactPoint[] { new ContactPoint { point = point } };
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// Against the box colliders on the mask's layers, taken as boxes along the world axes; the nearest hit wins.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (GameObject go in Host.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (!go.Running || box == null || !box.enabled || (layerMask & (1 << go.layer)) == 0)
				{
					continue;
				}
				Vector3 centre = go.transform.position;
				Vector3 scale = go.transform.localScale;
				Vector3 half = new Vector3(box.size.x * scale.x, box.size.y * scale.y, box.size.z * scale.z) / 2;
				// enter starts at 0, so a ray whose origin is inside a box hits it at the origin
				// here, unlike Unity's Physics.Raycast, which does not report colliders that
				// contain the ray's origin.
				float enter = 0, leave = nearest;
				for (int i = 0; i < 3 && enter <= leave; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], min = centre[i] - Mathf.Abs(half[i]), max = centre[i] + Mathf.Abs(half[i]);
					if (Mathf.Abs(d) < 1e-8f)
					{
						leave = o < min || o > max ? -1 : leave;
						continue;
					}
					float t1 = (min - o) / d, t2 = (max - o) / d;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					leave = System.Math.Min(leave, System.Math.Max(t1, t2));
				}
				if (enter <= leave && (hitInfo.collider == null || enter < nearest))
				{
					nearest = enter;
					hitInfo.collider = box;
					hitInfo.point = ray.origin + ray.direction * enter;
				}
			}
			return hitInfo.collider != null;
		}
	}
}

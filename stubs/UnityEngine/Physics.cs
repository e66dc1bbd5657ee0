// Stand-in for Unity's engine API (UnityEngine): colliders, rigidbodies and raycasts. Not Unity:
// there is no physics simulation; the host builds contacts and wheel hits itself.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct WheelHit
	{
		public float forwardSlip, sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float rpm, radius = 0.5f, suspensionDistance = 0.1f;
		public Vector3 center;
		// The ground contact the host gives the wheel.
		public WheelHit groundHit;

		/// <summary>
		/// Always reports contact with the host's groundHit. Unity returns false while the wheel is
		/// off the ground.
		/// </summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		// Hits the nearest axis-aligned BoxCollider of an active object within distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			foreach (GameObject g in GameObject.scene)
			{
				BoxCollider box = g.activeSelf ? g.GetComponent<BoxCollider>() : null;
				if (box == null) continue;
				Vector3 position = g.transform.position, scale = g.transform.localScale;
				// near starts at 0, so a ray whose origin lies inside a box hits it at the origin.
				// Unity's raycast does not detect a collider that contains the ray's origin.
				float near = 0, far = distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					// Only position and scale are used, never rotation, so a turned box is still
					// hit as axis-aligned.
					float a = position[i] + scale[i] * (box.center[i] - box.size[i] / 2);
					float b = position[i] + scale[i] * (box.center[i] + box.size[i] / 2);
					float lo = System.Math.Min(a, b), hi = System.Math.Max(a, b);
					if (direction[i] == 0)
					{
						if (origin[i] < lo || origin[i] > hi) far = -1;
						continue;
					}
					float t1 = (lo - origin[i]) / direction[i], t2 = (hi - origin[i]) / direction[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near > far) continue;
				distance = near;
				hit.point = origin + direction * near;
				hit.collider = box;
			}
			return hit.collider != null;
		}
	}
}

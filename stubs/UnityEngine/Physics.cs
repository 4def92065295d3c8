// Plain stand-in for the Unity engine, with no rendering, sound or real physics: bodies that move by
// their velocity, sphere colliders, rays, and a camera that looks straight down.
using System.Linq;

namespace UnityEngine {
	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionY = 4,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	// Mass 1, no gravity, drag or collisions: the ground is implied.
	public class Rigidbody : Component {
		public Vector3 velocity;
		Vector3 force;
		public float mass = 1;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) {
			this.force = this.force + force;
		}

		internal void Step() {
			velocity = velocity + force * (Time.deltaTime / mass);
			force = new Vector3();
			if (constraints == RigidbodyConstraints.FreezeAll) {
				velocity = new Vector3();
			}
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) {
				velocity.y = 0;
			}
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	// Every collider is a sphere around its object's position.
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest collider on the mask's layers that the ray meets; the direction is a unit vector.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			foreach (Collider collider in Engine.Running<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				Vector3 toCenter = collider.transform.position - ray.origin;
				float along = Dot(toCenter, ray.direction), apart = Dot(toCenter, toCenter) - along * along;
				float distance = along - System.MathF.Sqrt(collider.radius * collider.radius - apart);
				if (apart <= collider.radius * collider.radius && distance >= 0 && distance < maxDistance) {
					maxDistance = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
	}

	public class Camera : Behaviour {
		public static Camera main => Engine.Running<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));

		// The screen point (x, y) names the ground point under the camera moved by (x, 0, y).
		public Ray ScreenPointToRay(Vector3 pos) {
			return new Ray(transform.position + new Vector3(pos.x, 0, pos.y), new Vector3(0, -1, 0));
		}
	}
}

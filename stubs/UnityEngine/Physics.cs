// Stands in for the Unity engine's physics, which is not simulated: bodies and wheels hold what
// the scripts and the host give them, and contacts come from the host.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		/// <summary>The sum of the forces added, kept since nothing moves the body.</summary>
		public Vector3 force;

		public void AddForce(Vector3 f) { force = force + f; }
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		/// <summary>What the wheel rests on, as the host sets it; null in the air.</summary>
		public Collider ground;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { collider = ground };
			return ground != null;
		}
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}

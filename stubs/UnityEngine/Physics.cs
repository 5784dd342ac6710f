// The Unity engine's plain stand-in (see README): no simulation; bodies and wheels hold what physics would report.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness = 1;

		public WheelFrictionCurve()
		{
		}
	}

	public class WheelCollider : Component
	{
		public float radius, suspensionDistance, rpm, steerAngle, motorTorque, brakeTorque;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve(), sidewaysFriction = new WheelFrictionCurve();
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// The only geometry is flat ground at y = 0.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction * (1 / direction.magnitude);
			float distance = -origin.y / d.y;
			if (!(distance >= 0 && distance <= maxDistance))
				return false;
			hitInfo.point = origin + d * distance;
			return true;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Transform transform;
		public ContactPoint[] contacts;
	}
}

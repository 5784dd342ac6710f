// The Unity engine's plain stand-in (see README): a Transform with world position and rotation; no hierarchy is kept.
using System;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Only recorded: local equals world here.
		public Transform parent;

		public Vector3 up => rotation * Vector3.up;

		// Degrees in [0, 360), such that Quaternion.Euler(x, y, z) gives the rotation back.
		public Vector3 eulerAngles
		{
			get
			{
				Quaternion q = rotation;
				float m12 = 2 * (q.y * q.z - q.w * q.x);
				if (Math.Abs(m12) > 0.99999f)
					return Degrees(-Math.Sign(m12) * Math.PI / 2, Math.Atan2(-2 * (q.x * q.z - q.w * q.y), 1 - 2 * (q.y * q.y + q.z * q.z)), 0);
				return Degrees(Math.Asin(-m12), Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y)),
					Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z)));
			}
		}

		public Vector3 localEulerAngles
		{
			get => eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		static Vector3 Degrees(double x, double y, double z)
		{
			return new Vector3(Repeat(x), Repeat(y), Repeat(z));
		}

		static float Repeat(double radians)
		{
			float degrees = (float)(radians * 180 / Math.PI);
			degrees = (degrees % 360 + 360) % 360;
			return degrees >= 359.9999f ? 0 : degrees;
		}

		// Turns in local space.
		public void Rotate(float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler(x, y, z);
		}

		// Turns forward (0, 0, 1) toward the target, with world up (0, 1, 0).
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude == 0)
				return;
			double x = -Math.Asin(d.y / d.magnitude) * 180 / Math.PI;
			double y = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			rotation = Quaternion.Euler((float)x, (float)y, 0);
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * direction;
		}
	}
}

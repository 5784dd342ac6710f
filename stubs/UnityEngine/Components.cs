// The Unity engine's plain stand-in (see README): camera math is real; renderers, art, audio and particles only hold values.
using System;

namespace UnityEngine
{
	public class Camera : Component
	{
		// Vertical, in degrees.
		public float fieldOfView = 60;

		// Perspective: screen (0, 0) is the bottom-left corner; z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * halfWidth, (2 * position.y / Screen.height - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	// Missing art: blank placeholders.
	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	// No sound is played.
	public class AudioSource : Component
	{
		public float pitch = 1;
	}

	public struct Particle
	{
		public float energy;
		public Vector3 position;
	}

	public class ParticleEmitter : Component
	{
		Particle[] stored = new Particle[0];
		public float maxEnergy;

		// A copy: changes count only once assigned back.
		public Particle[] particles
		{
			get => (Particle[])stored.Clone();
			set => stored = value;
		}

		public int particleCount => stored.Length;
	}
}

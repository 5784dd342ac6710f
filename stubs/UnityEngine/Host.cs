// The Unity engine's plain stand-in (see README): time, screen, input and GUI hold what the host sets or records.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

		// The stand-in's own setters, for the host; the engine's Input has none.
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		public static void SetButton(string buttonName, bool held)
		{
			if (held)
				buttons.Add(buttonName);
			else
				buttons.Remove(buttonName);
		}
	}

	public static class GUI
	{
		// Each draw with the rotation in force, for the host to read and clear each frame.
		public static readonly List<(Rect position, Texture image, float angle, Vector2 pivot)> draws = new List<(Rect, Texture, float, Vector2)>();

		public static void DrawTexture(Rect position, Texture image)
		{
			draws.Add((position, image, GUIUtility.angle, GUIUtility.pivot));
		}

		public static void Clear()
		{
			draws.Clear();
			GUIUtility.angle = 0;
		}
	}

	public static class GUIUtility
	{
		internal static float angle;
		internal static Vector2 pivot;

		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			GUIUtility.angle = angle;
			GUIUtility.pivot = pivot;
		}
	}
}

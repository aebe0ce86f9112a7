// Stand-in for the Unity engine (UnityEngine.dll): value types, time, screen, randomness and the
// attributes that the game's scripts use.
using System;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color red => new Color(1, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// A portrait phone screen.
	/// </summary>
	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 by 1280 here, unlike Unity, where Screen reports the actual window or
		/// device size.
		/// </summary>
		public static int width => 720;
		public static int height => 1280;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

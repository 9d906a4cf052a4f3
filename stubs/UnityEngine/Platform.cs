// Stand-in for the Unity engine (UnityEngine): Input (its state set by the host through Engine),
// Screen, Random, Debug and the attributes and enums the scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}

	public enum WrapMode
	{
		Default,
		Once,
		Loop
	}

	public sealed class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool button0;
		internal static float axisX;
		internal static float axisY;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && button0; }
		public static float GetAxisRaw(string axisName) { return axisName == "Mouse X" ? axisX : axisName == "Mouse Y" ? axisY : 0; }
	}

	public sealed class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public sealed class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// The upper bound is excluded; an empty range gives min.
		/// </summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

/*
 * Runs the game as a text-driven host. It fixes the culture, registers the scene builders, loads
 * "Menus", then echoes and runs each line from standard input. Game time moves only through fixed
 * 1/30 s frames. A command that fails to parse prints the error and the usage, and the loop goes
 * on; other exceptions are not caught.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The host: starts the game in "Menus" and reads commands, one a line, from standard input.
	/// </summary>
	public static class Program
	{
		public const float FRAME = 1f / 30f;
		const string USAGE = "commands: wait S | drag DX DY | hold KEY S | mouse DX DY | click | send OBJECT METHOD | load SCENE | show | prefs | quit";

		public static void Main()
		{
			// With the invariant culture, numbers like "0.5" parse with a dot and printed numbers
			// use dots too.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Scenes.Register();
			Engine.LoadScene("Menus");
			Console.WriteLine(USAGE);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				if (line == "quit")
					return;
				try
				{
					// Empty entries are removed, so repeated spaces between arguments do no harm.
					Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is KeyNotFoundException)
				{
					Console.WriteLine(e.Message + "\n" + USAGE);
				}
			}
		}

		static void Run(string[] a)
		{
			switch (a[0])
			{
				case "wait":
					Wait(float.Parse(a[1]));
					break;
				case "drag":
					Drag(float.Parse(a[1]), float.Parse(a[2]));
					break;
				case "hold":
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1]);
					Engine.SetKey(key, true);
					Wait(float.Parse(a[2]));
					Engine.SetKey(key, false);
					break;
				case "mouse":
				case "click":
					// "click" presses without moving, and "mouse" moves without pressing. Either
					// way the state lasts one frame and is then released.
					Engine.SetMouse(a[0] == "click", a[0] == "mouse" ? float.Parse(a[1]) : 0, a[0] == "mouse" ? float.Parse(a[2]) : 0);
					Engine.Frame(FRAME);
					Engine.SetMouse(false, 0, 0);
					break;
				case "send":
					GameObject target = GameObject.Find(a[1]);
					if (target == null)
						Console.WriteLine("no active object named " + a[1]);
					else
						target.SendMessage(a[2]);
					break;
				case "load":
					Engine.LoadScene(a[1]);
					break;
				case "show":
					Display.Show();
					break;
				case "prefs":
					if (File.Exists(PlayerPrefs.FilePath))
						Console.Write(File.ReadAllText(PlayerPrefs.FilePath).Replace('\t', ' '));
					break;
				default:
					throw new ArgumentException(a[0]);
			}
		}

		public static void Wait(float seconds)
		{
			// The frame count is seconds over FRAME, rounded. For example, 1 s gives 30 frames,
			// while 0.01 s rounds to 0 and advances nothing.
			for (int i = 0; i < Math.Round(seconds / FRAME); i++)
				Engine.Frame(FRAME);
		}

		/// <summary>
		/// One drag gesture on the gun's drag recognizer, then a frame.
		/// </summary>
		public static void Drag(float dx, float dy)
		{
			DragRecognizer recognizer = UnityEngine.Object.FindObjectOfType<DragRecognizer>();
			if (recognizer != null)
				recognizer.Raise(new DragGesture(new Vector2(dx, dy)));
			// The frame runs even when there's no recognizer, so time still moves.
			Engine.Frame(FRAME);
		}
	}
}

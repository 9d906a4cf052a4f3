using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public static class Methods
{
	public static void playSound(AudioSource source)
	{
		if (source != null)
			source.Play();
	}

	public static void stopSound(AudioSource source)
	{
		if (source != null)
			source.Stop();
	}

	/// <summary>
	/// Both ends are included.
	/// </summary>
	public static int getRandomNumber(int min, int max)
	{
		return Random.Range(min, max + 1);
	}

	/// <summary>
	/// Every subset of the string's characters, in their order, the empty one first.
	/// </summary>
	public static List<string> generateSubset(string s)
	{
		List<string> subsets = new List<string>();
		for (int mask = 0; mask < (1 << s.Length); mask++)
		{
			string subset = "";
			for (int i = 0; i < s.Length; i++)
			{
				if ((mask & (1 << i)) != 0)
					subset += s[i];
			}
			subsets.Add(subset);
		}
		return subsets;
	}

	public static bool isPaused()
	{
		return Time.timeScale == 0;
	}

	public static void resumeGame()
	{
		Time.timeScale = 1;
	}

	public static GameObject getPlayer()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}

	/// <summary>
	/// Yielded by the movement loops: holds the coroutine while the game is paused, else lets it go
	/// on next frame.
	/// </summary>
	public static object _sync(MonoBehaviour behaviour)
	{
		return isPaused() ? behaviour.StartCoroutine(waitWhilePaused()) : null;
	}

	static IEnumerator waitWhilePaused()
	{
		while (isPaused())
			yield return null;
	}
}

// Stand-in for the Unity engine's Social API over the Google Play Games sign-in service. Nothing is
// sent anywhere: sign-in succeeds, scores and achievements are recorded and logged, and the
// leaderboard and achievements screens print what was recorded.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("Social: signed in");
				callback(true);
			}
		}

		sealed class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
		}

		static readonly LocalUser user = new LocalUser();

		public static readonly List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>>();
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

		public static ILocalUser localUser { get { return user; } }

		/// <summary>
		/// Signs out and forgets what was reported, as a fresh install would.
		/// </summary>
		public static void Reset()
		{
			user.authenticated = false;
			Scores.Clear();
			Achievements.Clear();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Scores.Add(new KeyValuePair<string, long>(board, score));
			Debug.Log("Social: score " + score + " reported to " + board);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Achievements[achievementID] = progress;
			Debug.Log("Social: achievement " + achievementID + " at " + progress + "%");
			callback(true);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			List<IAchievement> loaded = new List<IAchievement>();
			foreach (KeyValuePair<string, double> a in Achievements)
				loaded.Add(new Achievement { id = a.Key, percentCompleted = a.Value });
			callback(loaded.ToArray());
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboard: " + (Scores.Count == 0 ? "no scores" : ""));
			foreach (KeyValuePair<string, long> s in Scores)
				Debug.Log("  " + s.Key + ": " + s.Value);
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Achievements: " + (Achievements.Count == 0 ? "none unlocked" : ""));
			foreach (KeyValuePair<string, double> a in Achievements)
				Debug.Log("  " + a.Key + ": " + a.Value + "%");
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
	}
}

// Namespaces the scripts import and use nothing from.
namespace UnityEngine.SocialPlatforms.GameCenter { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking.Types { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking.Match { internal static class NamespaceMarker { } }

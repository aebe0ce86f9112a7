// Stand-in for Unity's Social API with Google Play Games behind it (a sign-in service): it signs
// in, keeps the scores and achievement progress reported, and its UI prints them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated { get; private set; }

		/// <summary>
		/// Signing in always succeeds in this stub, with no prompt, and the callback gets true at
		/// once; in Unity, Authenticate can fail, and then the callback gets false.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("play games: signed in");
			callback?.Invoke(true);
		}
	}

	public static class Social
	{
		static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
		static readonly SortedDictionary<string, double> achievements = new SortedDictionary<string, double>();

		public static LocalUser localUser { get; private set; } = new LocalUser();

		/// <summary>
		/// A leaderboard keeps the best score reported to it.
		/// </summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
			{
				Console.WriteLine("play games: score " + score + " to " + board);
				scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
			}
			callback?.Invoke(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (localUser.authenticated)
			{
				Console.WriteLine("play games: achievement " + achievementID + " " + progress + "%");
				achievements[achievementID] = Math.Max(progress, achievements.GetValueOrDefault(achievementID));
			}
			callback?.Invoke(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			if (!localUser.authenticated) return;
			Console.WriteLine("play games: leaderboards");
			foreach (KeyValuePair<string, long> score in scores) Console.WriteLine("  " + score.Key + " " + score.Value);
		}

		public static void ShowAchievementsUI()
		{
			if (!localUser.authenticated) return;
			Console.WriteLine("play games: achievements");
			foreach (KeyValuePair<string, double> achievement in achievements) Console.WriteLine("  " + achievement.Key + " " + achievement.Value + "%");
		}

		internal static void Reset()
		{
			localUser = new LocalUser();
			scores.Clear();
			achievements.Clear();
		}
	}
}

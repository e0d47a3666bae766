// Stands in for the Google Play Games plugin's platform: sign-in, scores and achievements.
// It is not the plugin and reaches no service: sign-in answers at once, and what is reported is kept in this process.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		/// <summary>
		/// What sign-in answers: a signed-in player, unless a test sets it false.
		/// </summary>
		public static bool SignInAnswer = true;
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance;
		private bool SignedIn;
		public Dictionary<string, long> Scores = new Dictionary<string, long>();
		public Dictionary<string, double> Progress = new Dictionary<string, double>();

		public static PlayGamesPlatform Activate ()
		{
			Instance = Instance ?? new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return this; }
		}

		public void Authenticate (Action<bool> callback)
		{
			SignedIn = SignInAnswer;
			callback(SignedIn);
		}

		/// <summary>
		/// Keeps the best score per leaderboard; answers false before sign-in.
		/// </summary>
		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (SignedIn)
			{
				Scores[board] = Math.Max(score, Scores.GetValueOrDefault(board));
			}
			callback(SignedIn);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			if (SignedIn)
			{
				Progress[achievementID] = progress;
			}
			callback(SignedIn);
		}

		public void ShowAchievementsUI ()
		{
			Console.WriteLine("Achievements: " + string.Join(", ", Progress));
		}

		public void ShowLeaderboardUI ()
		{
			Console.WriteLine("Leaderboards: " + string.Join(", ", Scores));
		}
	}
}

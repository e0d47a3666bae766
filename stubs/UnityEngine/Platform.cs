// Stands in for the Unity engine's application, settings, log and social services.
// It is not the Unity engine: settings live for the life of the process, and Social hands each call to Social.Active.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "PersistentData");

		/// <summary>
		/// The host's loop runs while this holds; Quit ends it.
		/// </summary>
		public static bool isPlaying = true;

		public static void Quit ()
		{
			isPlaying = false;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> Values = new Dictionary<string, int>();

		public static bool HasKey (string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt (string key)
		{
			return Values.GetValueOrDefault(key);
		}

		public static void SetInt (string key, int value)
		{
			Values[key] = value;
		}

		public static void DeleteAll ()
		{
			Values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI ();
		void ShowLeaderboardUI ();
	}

	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI ()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI ()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	/// <summary>
	/// A scene load takes place at the end of the frame: the scene's objects go, and the host is told to lay out the next.
	/// </summary>
	public static class SceneManager
	{
		private static string Active;
		private static string Next;
		public static event Action<Scene> sceneLoaded;

		public static void LoadScene (string sceneName)
		{
			Next = sceneName;
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = Active };
		}

		internal static void Switch ()
		{
			if (Next == null)
			{
				return;
			}
			foreach (GameObject Each in GameObject.Scene.ToArray())
			{
				Each.Remove();
			}
			Loop.Clear();
			Active = Next;
			Next = null;
			sceneLoaded?.Invoke(GetActiveScene());
		}
	}
}

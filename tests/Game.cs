using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start joins it: from a fresh process state, through the main menu, into the scene asked for.
/// </summary>
public static class Game
{
	static Game ()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	public static void Open (string Scene, string NewsFeed = "http://127.0.0.1:9/", bool SignedIn = true)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.isPlaying = true;
		PlayGamesPlatform.Instance = null;
		PlayGamesPlatform.SignInAnswer = SignedIn;
		UnityEngine.Random.InitState(1);
		foreach (string Axis in new string[] { "Horizontal", "Vertical", "HorizontalCam", "VerticalCam" })
		{
			CrossPlatformInputManager.SetAxis(Axis, 0);
		}
		Environment.SetEnvironmentVariable("NEWS_FEED_URL", NewsFeed);
		Scenes.Open("MainMenu");
		if (Scene != "MainMenu")
		{
			Scenes.Open(Scene);
		}
	}

	/// <summary>
	/// Turns the player with the aim stick toward the way (x, z), and runs a frame.
	/// </summary>
	public static void Face (float x, float z)
	{
		CrossPlatformInputManager.SetAxis("HorizontalCam", -x);
		CrossPlatformInputManager.SetAxis("VerticalCam", -z);
		Scenes.Run(Scenes.FrameLength);
	}

	/// <summary>
	/// Brings the first zombie to z straight behind the player's start, and faces it.
	/// </summary>
	public static ZombieRegular FaceZombie (float z)
	{
		GameObject Zombie = GameObject.Find("ZombieRegular");
		Zombie.transform.position = new Vector3(0, 0, z);
		Face(0, -1);
		return Zombie.GetComponent<ZombieRegular>();
	}

	public static PlayerMovement Movement
	{
		get { return Find<PlayerMovement>("[PlayerObject]"); }
	}

	public static PlayerShooting Gun
	{
		get { return Find<PlayerShooting>("[PlayerObject]"); }
	}

	public static InventoryManager Inventory
	{
		get { return Find<InventoryManager>("[PlayerObject]"); }
	}

	public static T Find<T> (string Name) where T : Component
	{
		return GameObject.Find(Name).GetComponent<T>();
	}

	public static string Text (string Name)
	{
		return Find<UnityEngine.UI.Text>(Name).text;
	}
}

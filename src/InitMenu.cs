/*
 * Main-menu handlers: Awake activates Google Play Games and signs in, recording the result in a
 * static flag, and each button method plays the click sound before loading a scene, opening a
 * Social UI or quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InitMenu : MonoBehaviour {

	/// <summary>
	/// Other scripts, such as ZombieRegular, read this before reporting scores or achievements; it
	/// stays false until authentication succeeds.
	/// </summary>
	public static bool IsConnectedToGooglePlay = false;

	public Text OnlineText;

	private void Awake() 
	{
		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate();
		// recommended for debugging:
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;

		Social.localUser.Authenticate ((bool success) =>
		                               {
			if(success == true)
			{
				IsConnectedToGooglePlay = true;
				OnlineText.text = "Connected";
			}
			else
			{
				IsConnectedToGooglePlay = false;
				OnlineText.text = "Disconnected";
			}
		});
	}

	public void StoryMode ()
	{
		GameObject.Find("[SOUNDBUTTON]").GetComponent<AudioSource>().Play();
		// A missing or zero counter is set to 1; this method never raises it past 1, so the
		// achievement report below runs on every story start while the counter stays 1.
		if (PlayerPrefs.HasKey("StoryModeNumber") == false || PlayerPrefs.GetInt("StoryModeNumber") == 0)
		{
			PlayerPrefs.SetInt("StoryModeNumber", 1);
		}
		//Check First Story Mode Play, Achievement
		if (PlayerPrefs.GetInt("StoryModeNumber") == 1)
		{
			Social.ReportProgress("ACHIEVEMENT_STORY_MODE_ID", 100.0f, success => { });
		}
		SceneManager.LoadScene ("test");
	}

	public void Arcade (string Map)
	{
		GameObject.Find("[SOUNDBUTTON]").GetComponent<AudioSource>().Play();
		SceneManager.LoadScene (Map);
	}

	public void Achievements ()
	{
		GameObject.Find("[SOUNDBUTTON]").GetComponent<AudioSource>().Play();
		Social.ShowAchievementsUI ();
	}

	public void Leaderboards ()
	{
		GameObject.Find("[SOUNDBUTTON]").GetComponent<AudioSource>().Play();
		Social.ShowLeaderboardUI ();
	}

	public void Quit ()
	{
		GameObject.Find("[SOUNDBUTTON]").GetComponent<AudioSource>().Play();
		Application.Quit ();
	}
}

/*
 * Ends an arcade match. SetScoreboard freezes time, shows the totals, keeps the best total in
 * PlayerPrefs, and reports a new best to the leaderboard when signed in. ResetLevel and
 * GoBackToMenu restore time, wait half a second, then reload this scene or load MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreboardArcade : MonoBehaviour {

	public GameObject ScoreBoardObject;

	public Text TotalPointsObject;
	public Text ZombiesKilledObject;

	public void SetScoreboard (int TotalPoints, int ZombiesKilled) {
		Time.timeScale = 0;
		ScoreBoardObject.SetActive (true);

		TotalPointsObject.text = TotalPoints.ToString() + " Points";
		ZombiesKilledObject.text = ZombiesKilled.ToString () + " Zombies Killed";
		// A missing or zero record counts as none, so any total is stored; otherwise only a higher
		// total replaces it, e.g. 90 against a stored 120 changes nothing.
		if (!PlayerPrefs.HasKey ("MaxPointsInArcade") || PlayerPrefs.GetInt ("MaxPointsInArcade") == 0) {
			PlayerPrefs.SetInt ("MaxPointsInArcade", TotalPoints);
			if (InitMenu.IsConnectedToGooglePlay == true) {
				// The callback is empty, so the report's result is ignored.
				Social.ReportScore (TotalPoints, UndeadThreatResources.leaderboard_arcade_points_in_one_match, success => {
				});
			}
		} else if (PlayerPrefs.GetInt ("MaxPointsInArcade") != 0 && TotalPoints > PlayerPrefs.GetInt ("MaxPointsInArcade")) {
			PlayerPrefs.SetInt ("MaxPointsInArcade", TotalPoints);
			if (InitMenu.IsConnectedToGooglePlay == true) {
				Social.ReportScore (TotalPoints, UndeadThreatResources.leaderboard_arcade_points_in_one_match, success => {
				});
			}

		}
	
	}

	public void ResetLevel () {
		Time.timeScale = 1;
		StartCoroutine ("ResetLevelAction");
	}

	IEnumerator ResetLevelAction () {
		// WaitForSeconds counts scaled time, so timeScale must be 1 before the wait or it never
		// ends.
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void GoBackToMenu () {
		Time.timeScale = 1;
		StartCoroutine ("GoBackToMenuAction");
	}

	IEnumerator GoBackToMenuAction () {
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("MainMenu");
	}
}

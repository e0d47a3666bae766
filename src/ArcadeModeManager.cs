/*
 * Runs the arcade wave loop. RoundStartTimer waits two seconds, picks spawners by the tag for the
 * wave, and calls SpawnZombies, which labels the wave and asks each spawner to spawn. Update waits
 * for ZombiesLeft, which the spawn zones raise, to reach zero; it then advances Wave, freezes time
 * and opens the shop. DisableShop unfreezes time and restarts the timer, which closes the loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ArcadeModeManager : MonoBehaviour {

	public GameObject[] Spawners;

	public bool RoundStart;

	public int ZombiesLeft = 0;

	public int Wave = 1;

	public int Points;

	public Text PointsText;

	public Text WaveText;

	public Text ZombiesLeftText;

	public int TotalPoints;
	public int ZombiesKilled;

	public GameObject ShopWindow;

	void Start () {
		StartCoroutine ("RoundStartTimer");
	}

	void Update () {
		// RoundStart becomes true only when spawning begins, so the zero count during the
		// two-second wait does not end a round.
		if (RoundStart == true && ZombiesLeft == 0) {
			RoundStart = false;
			Wave = Wave + 1;
			Time.timeScale = 0;
			GetComponent<AudioSource> ().Play ();
			EnableShop ();
		}
	}

	public void EnableShop() {
		Time.timeScale = 0;
		ShopWindow.SetActive (true);
	}

	public void DisableShop() {
		ShopWindow.SetActive (false);
		// Time must run again before the timer starts, because WaitForSeconds uses scaled time and
		// would never finish at timeScale 0.
		Time.timeScale = 1;
		StartCoroutine ("RoundStartTimer");
	}

	public void PointAdd ( int PointsAddNumber) {
		TotalPoints = TotalPoints + PointsAddNumber;
		Points = Points + PointsAddNumber;
		PointsText.text = Points.ToString() + " Points";
	}

	public void PointUpdate () {
		PointsText.text = Points.ToString() + " Points";
	}

	IEnumerator RoundStartTimer () {
		yield return new WaitForSeconds (2.0f);
		RoundStart = true;
		// Waves 5, 10, 15, 20 and 25 use SpawnerFast, waves 8, 13, 18, 22 and 27 use
		// SpawnerResistant, and every other wave, such as 12, uses Spawner. SpawnZombies repeats
		// the same split.
		if (Wave != 5 && Wave != 10 && Wave != 15 && Wave != 20 && Wave != 25 && Wave != 8 && Wave != 13 && Wave != 18 && Wave != 22 && Wave != 27) {
			Spawners = GameObject.FindGameObjectsWithTag ("Spawner");
		} else if (Wave == 5 || Wave == 10 || Wave == 15 || Wave == 20 || Wave == 25) {
			Spawners = GameObject.FindGameObjectsWithTag ("SpawnerFast");
		} else if (Wave == 8 || Wave == 13 || Wave == 18 || Wave == 22 || Wave == 27) {
			Spawners = GameObject.FindGameObjectsWithTag ("SpawnerResistant");
		}
			
		SpawnZombies ();
	}
	public void SpawnZombies() {

		if (Wave != 5 && Wave != 10 && Wave != 15 && Wave != 20 && Wave != 25 && Wave != 8 && Wave != 13 && Wave != 18 && Wave != 22 && Wave != 27)  {
			WaveText.text = "Wave " + Wave.ToString ();
			// Counts down from the tag's current count and skips 0, so with 3 spawners it calls
			// indices 2, 1 and 0 of the array filled from the same tag.
			for (int i = GameObject.FindGameObjectsWithTag ("Spawner").Length; i >= 0; i--) {
				if (i != 0) {
					Spawners [i - 1].GetComponent<SpawnZone> ().Spawn (Wave);
				}
			}
			// Shows only the immediate spawns; the delayed spawns in SpawnZone refresh the label
			// through UpdateZombiesLeft.
			ZombiesLeftText.text = ZombiesLeft.ToString () + " Zombies Left";

		} else if (Wave == 5 || Wave == 10 || Wave == 15 || Wave == 20 || Wave == 25) {
			WaveText.text = "FAST ZOMBIE Wave " + Wave.ToString ();
			for (int i = GameObject.FindGameObjectsWithTag ("SpawnerFast").Length; i >= 0; i--) {
				if (i != 0) {
					Spawners [i - 1].GetComponent<SpawnZoneFast> ().Spawn (Wave);
				}
			}
			ZombiesLeftText.text = ZombiesLeft.ToString () + " Zombies Left";
		} else if (Wave == 8 || Wave == 13 || Wave == 18 || Wave == 22 || Wave == 27) {
			WaveText.text = "BIG ZOMBIE Wave " + Wave.ToString ();
			for (int i = GameObject.FindGameObjectsWithTag ("SpawnerResistant").Length; i >= 0; i--) {
				if (i != 0) {
					Spawners [i - 1].GetComponent<SpawnZoneResistant> ().Spawn (Wave);
				}
			}
			ZombiesLeftText.text = ZombiesLeft.ToString () + " Zombies Left";
		}
	}

	public void UpdateZombiesLeft() {
		ZombiesLeftText.text = ZombiesLeft.ToString () + " Zombies Left";
	}
}

/*
 * Spawns big zombies at this object's position for two different managers. Spawn serves arcade
 * waves with fixed counts and adds to ArcadeModeManager's ZombiesLeft. SpawnBigZombie and
 * SpawnDelay scale the count with the wave the way SpawnZone does, but add to the object named
 * [BigZombieModeManager]. Each path therefore needs its own manager in the scene.
 */
using UnityEngine;
using System.Collections;

public class SpawnZoneResistant : MonoBehaviour {

	public GameObject ResistantZombie;

	public void Spawn( int Wave ) {
		// Per spawner: 1 at waves 8 and 13, 2 at 18 and 22, 3 at 27, and 4 for any other wave,
		// which ArcadeModeManager does not send here.
		switch (Wave) {
		case 8:
			for (int i = 1; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			break;
		case 13:
			for (int i = 1; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			break;
		case 18:
			for (int i = 2; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			break;
		case 22:
			for (int i = 2; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			break;
		case 27:
			for (int i = 3; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			break;
		default:
			for (int i = 4; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			break;
		}
	}

	/// <summary>
	/// Up to wave 10, spawns Wave zombies at once. Waves 11–20, 21–30 and 31–50 spawn Wave/3,
	/// Wave/4 or Wave/6 now and the same number later through SpawnDelay, so wave 30 gives 7 and
	/// then 7 more. Above wave 50, none spawn.
	/// </summary>
	public void SpawnBigZombie( int Wave ) {
		if (Wave <= 10) {
			for (int i = Wave; i > 0; i--) {
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
		} else if (Wave > 10 && Wave <= 20) {
			for (int i = Wave / 3; i > 0; i--) {
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			// The coroutine runs on this component, so it stops if the spawner object is destroyed
			// or deactivated, and the remaining late zombies never appear.
			StartCoroutine (SpawnDelay (Wave, 20f));
		} else if (Wave > 20 && Wave <= 30) {
			for (int i = Wave / 4; i > 0; i--) {
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			StartCoroutine (SpawnDelay (Wave, 20f));
		} else if (Wave > 30 && Wave <= 50) {
			for (int i = Wave / 6; i > 0; i--) {
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().ZombiesLeft += 1;
				Instantiate (ResistantZombie, transform.position, transform.rotation);
			}
			StartCoroutine (SpawnDelay (Wave, 20f));
		}
	}

	/// <summary>
	/// Uses the same count as the immediate batch for the wave. The gap starts at the passed 20 s
	/// and drops by one second after each wait while it is 10 or more, settling at 9 s.
	/// </summary>
	IEnumerator SpawnDelay(int Wave, float Delay) {
		if (Wave > 10 && Wave <= 20) {
			int i = Wave / 3;
			while (i > 0) {
				yield return new WaitForSeconds (Delay);
				if (Delay >= 10) {
					Delay = Delay - 1;
				}
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().ZombiesLeft += 1;
				// Refreshes the label after each late spawn, since the count changes after the
				// wave has begun.
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().UpdateZombiesLeft ();
				Instantiate (ResistantZombie, transform.position, transform.rotation);
				i--;
			}
		} else if (Wave > 20 && Wave <= 30) {
			int i = Wave / 4;
			while (i > 0) {
				yield return new WaitForSeconds (Delay);
				if (Delay >= 10) {
					Delay = Delay - 1;
				}
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().ZombiesLeft += 1;
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().UpdateZombiesLeft ();
				Instantiate (ResistantZombie, transform.position, transform.rotation);
				i--;
			}
		} else if (Wave > 30 && Wave <= 50) {
			int i = Wave / 6;
			while (i > 0) {
				yield return new WaitForSeconds (Delay);
				if (Delay >= 10) {
					Delay = Delay - 1;
				}
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().ZombiesLeft += 1;
				GameObject.Find ("[BigZombieModeManager]").GetComponent<BigZombieModeManager> ().UpdateZombiesLeft ();
				Instantiate (ResistantZombie, transform.position, transform.rotation);
				i--;
			}
		}
	}
}

/*
 * Spawns regular zombies at this object's position for an arcade wave, adding one to the manager's
 * ZombiesLeft before each Instantiate. Up to wave 10, all zombies come at once. For waves 11 to
 * 50, Spawn creates a batch immediately and starts SpawnDelay, which adds the same number again
 * one at a time. Above wave 50 nothing spawns.
 */
using UnityEngine;
using System.Collections;

public class SpawnZone : MonoBehaviour {

	public GameObject RegularZombie;

	public void Spawn( int Wave ) {
		if (Wave <= 10) {
			// Wave 7 gives 7 zombies from each spawner; a wave of 0 or less gives none.
			for (int i = Wave; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (RegularZombie, transform.position, transform.rotation);
			}
		} else if (Wave > 10 && Wave <= 20) {
			// Integer division: wave 14 gives 4 now and 4 more from SpawnDelay.
			for (int i = Wave / 3; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (RegularZombie, transform.position, transform.rotation);
			}
			StartCoroutine (SpawnDelay (Wave, 20f));
		} else if (Wave > 20 && Wave <= 30) {
			for (int i = Wave / 4; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (RegularZombie, transform.position, transform.rotation);
			}
			StartCoroutine (SpawnDelay (Wave, 20f));
		} else if (Wave > 30 && Wave <= 50) {
			for (int i = Wave / 6; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (RegularZombie, transform.position, transform.rotation);
			}
			StartCoroutine (SpawnDelay (Wave, 20f));
		}
	}

	IEnumerator SpawnDelay(int Wave, float Delay) {
		if (Wave > 10 && Wave <= 20) {
			int i = Wave / 3;
			while (i > 0) {
				yield return new WaitForSeconds (Delay);
				// The gap shrinks by one second after each wait until it drops below 10, so the
				// waits run 20, 19, 18 … 10 and then stay at 9.
				if (Delay >= 10) {
					Delay = Delay - 1;
				}
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				// The manager writes the label only when the wave starts, so each late spawn
				// refreshes it here.
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().UpdateZombiesLeft ();
				Instantiate (RegularZombie, transform.position, transform.rotation);
				i--;
			}
		} else if (Wave > 20 && Wave <= 30) {
			int i = Wave / 4;
			while (i > 0) {
				yield return new WaitForSeconds (Delay);
				if (Delay >= 10) {
					Delay = Delay - 1;
				}
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().UpdateZombiesLeft ();
				Instantiate (RegularZombie, transform.position, transform.rotation);
				i--;
			}
		} else if (Wave > 30 && Wave <= 50) {
			int i = Wave / 6;
			while (i > 0) {
				yield return new WaitForSeconds (Delay);
				if (Delay >= 10) {
					Delay = Delay - 1;
				}
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().UpdateZombiesLeft ();
				Instantiate (RegularZombie, transform.position, transform.rotation);
				i--;
			}
		}
	}
}

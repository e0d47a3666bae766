/*
 * Spawns a fixed number of fast zombies at this object's position and adds each one to
 * ArcadeModeManager's ZombiesLeft before creating it. Each spawner gives 1 at wave 5, 2 at waves
 * 10 and 15, and 3 at waves 20 and 25 or at any other wave.
 */
using UnityEngine;

public class SpawnZoneFast : MonoBehaviour {

	public GameObject FastZombie;

	public void Spawn( int Wave ) {
		// ArcadeModeManager calls this only for waves 5, 10, 15, 20 and 25, so that caller never
		// reaches the default case.
		switch (Wave) {
		case 5:
			for (int i = 1; i > 0; i--) {
				// Counted before Instantiate, so ZombiesLeft already includes the zombie when the
				// manager next checks for zero.
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (FastZombie, transform.position, transform.rotation);
			}
			break;
		case 10:
			for (int i = 2; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (FastZombie, transform.position, transform.rotation);
			}
			break;
		case 15:
			for (int i = 2; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (FastZombie, transform.position, transform.rotation);
			}
			break;
		case 20:
			for (int i = 3; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (FastZombie, transform.position, transform.rotation);
			}
			break;
		case 25:
			for (int i = 3; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (FastZombie, transform.position, transform.rotation);
			}
			break;
		default:
			for (int i = 3; i > 0; i--) {
				GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().ZombiesLeft += 1;
				Instantiate (FastZombie, transform.position, transform.rotation);
			}
			break;
		}
	}
}

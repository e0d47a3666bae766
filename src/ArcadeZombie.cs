/*
 * Rolls a regular zombie's HP and NavMeshAgent speed once at Start from the arcade wave. The bands
 * are waves up to 3, 4–6, 7–9, 10–15 and 16 onward, so every wave number lands in exactly one
 * band.
 */
using UnityEngine;

public class ArcadeZombie : MonoBehaviour {
	

	void Start () {
			name = "ZombieRegular";
			SetStats ();
	}
    
      
	public void SetStats() {
		if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave <= 3) {
			// Integer Random.Range excludes max, so HP is 1 to 5 here; float ranges include both
			// ends, so speed is 1 to 2.5.
			GetComponent<ZombieRegular> ().HP = Random.Range (1, 6);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (1f, 2.5f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave >= 4 && GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave <= 6) {
			GetComponent<ZombieRegular> ().HP = Random.Range (2, 7);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (1.5f, 2.5f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave >= 7 && GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave <= 9) {
			GetComponent<ZombieRegular> ().HP = Random.Range (3, 8);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (2.2f, 2.7f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave >= 10 && GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave <= 15) {
			GetComponent<ZombieRegular> ().HP = Random.Range (4, 10);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (2.4f, 2.7f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave >= 16) {
			// From wave 16 on, HP rolls 6 to 19 and stops growing.
			GetComponent<ZombieRegular> ().HP = Random.Range (6, 20);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (2.5f, 2.8f);
		}
	}   
}

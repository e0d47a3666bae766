/*
 * Sets HP and NavMeshAgent speed on a newly spawned fast zombie from the current wave in the
 * scene's ArcadeModeManager. Start renames the object, then calls SetStats once. Only waves 5, 10,
 * 15, 20 and 25 match a branch; any other wave keeps the prefab's values.
 */
using UnityEngine;

public class ArcadeFastZombie : MonoBehaviour {

	void Start () {
			name = "ZombieRegular";
			SetStats ();
	}

  
	public void SetStats() {
		// Each branch looks the manager up by the exact object name [ArcadeModeManager]; if no
		// such object exists, GetComponent is called on null and throws.
		if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave == 5) {
			// Integer Random.Range returns min when min equals max, so HP is always 1 here; the
			// float speed range includes both ends.
			GetComponent<ZombieRegular> ().HP = Random.Range (1, 1);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (5f, 6f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave == 10) {
			GetComponent<ZombieRegular> ().HP = Random.Range (1, 1);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (4f, 6f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave == 15) {
			GetComponent<ZombieRegular> ().HP = Random.Range (1, 1);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (5f, 6f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave == 20) {
			GetComponent<ZombieRegular> ().HP = Random.Range (1, 1);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (4f, 6f);
		} else if (GameObject.Find ("[ArcadeModeManager]").GetComponent<ArcadeModeManager> ().Wave == 25) {
			GetComponent<ZombieRegular> ().HP = Random.Range (1, 1);
			GetComponent<UnityEngine.NavMeshAgent> ().speed = Random.Range (4f, 6f);
		}
	}   
}

/*
 * Only renames the spawned object to ZombieRegular when it starts.
 */
using UnityEngine;

public class ArcadeZombieResistant : MonoBehaviour {

	void Start () {
		name = "ZombieRegular";
	}
}

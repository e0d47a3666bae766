/*
 * Plays the default clip of this object's Animation component when Fade is called.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SceneManagement;

public class FadeScript : MonoBehaviour {
	
	public void Fade() {
		GetComponent<Animation>().Play();
	}
}

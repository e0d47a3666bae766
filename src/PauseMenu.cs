/*
 * Pauses the game by setting Time.timeScale to zero and showing a menu object; the other methods
 * restore normal time before leaving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
	public GameObject PauseMenuObject;

	public void EnablePauseMenu(){
		Time.timeScale = 0;
		PauseMenuObject.SetActive(true);
	}

	public void DisablePauseMenu(){
		Time.timeScale = 1;
		PauseMenuObject.SetActive(false);
	}
	
	public void GoBackToMenu(){
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}
	
	public void QuitApp(){
		Application.Quit();
	}
}

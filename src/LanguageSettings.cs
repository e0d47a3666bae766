/*
 * Saves the chosen language index in PlayerPrefs, then has TranslationMenu relabel the menu
 * immediately.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;

public class LanguageSettings : MonoBehaviour {
	public void ChangeLanguage(int Language) {
		PlayerPrefs.SetInt ("LanguageSetting", Language);
		GameObject.Find ("[Translation System]").GetComponent<TranslationMenu> ().UpdateLanguage ();
	}
}

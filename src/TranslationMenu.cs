/*
 * Holds English and Spanish labels for eight main-menu Text fields and writes the set selected by
 * the LanguageSetting preference into them. Start fills both arrays by index, then applies the
 * current setting; LanguageSettings calls UpdateLanguage again after the preference changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TranslationMenu : MonoBehaviour {
	public string[] English;
	public string[] Spanish;
	public Text StoryMode;
	public Text ArcadeMode;
	public Text Achievements;
	public Text Leaderboards;
	public Text Options;
	public Text Credits;
	public Text Quit;
	public Text Language;
	
	/// <summary>
	/// Indexes 0 to 7 are written, so both arrays must already hold at least eight elements, or an
	/// IndexOutOfRangeException is thrown.
	/// </summary>
	void Start () {
		English [0] = "Story Mode";
		English [1] = "Arcade Mode";
		English [2] = "Achievements";
		English [3] = "Leaderboards";
		English [4] = "Options";
		English [5] = "Credits";
		English [6] = "Quit";
		English [7] = "Language";
		
		Spanish [0] = "Modo Historia";
		Spanish [1] = "Modo Arcade";
		Spanish [2] = "Logros";
		Spanish [3] = "Puntuaciones";
		Spanish [4] = "Opciones";
		Spanish [5] = "Creditos";
		Spanish [6] = "Salir";
		Spanish [7] = "Idioma";
		
		UpdateLanguage ();
	}
	
	public void UpdateLanguage() {
			// With no saved setting, 0 is stored and English is applied; the switch below then
			// applies English again.
			if (!PlayerPrefs.HasKey("LanguageSetting")) {
				PlayerPrefs.SetInt ("LanguageSetting", 0);
				StoryMode.text = English[0];
				ArcadeMode.text = English[1];
				Achievements.text = English[2];
				Leaderboards.text = English[3];
				Options.text = English[4];
				Credits.text = English[5];
				Quit.text = English[6];
				Language.text = English[7];
			}
			
			// Only 0 and 1 are handled; any other stored value leaves the labels as they were.
			switch (PlayerPrefs.GetInt("LanguageSetting")) {
			case 0:
			StoryMode.text = English[0];
			ArcadeMode.text = English[1];
			Achievements.text = English[2];
			Leaderboards.text = English[3];
			Options.text = English[4];
			Credits.text = English[5];
			Quit.text = English[6];
			Language.text = English[7];
				break;
			case 1:
				StoryMode.text = Spanish[0];
				ArcadeMode.text = Spanish[1];
				Achievements.text = Spanish[2];
				Leaderboards.text = Spanish[3];
				Options.text = Spanish[4];
				Credits.text = Spanish[5];
				Quit.text = Spanish[6];
				Language.text = Spanish[7];
				break;
			}
		}
}

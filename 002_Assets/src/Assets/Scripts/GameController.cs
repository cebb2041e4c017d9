/*
 * Saves and restores the high score, game-over count, sound flag and language through PlayerPrefs;
 * Load also sets the listener volume from the sound flag.
 */
using UnityEngine;

public class GameController
{
	public static void Save()
	{
		PlayerPrefs.SetInt("highScore", Statistics.highScore);
		PlayerPrefs.SetInt("gameOvers", Statistics.gameOvers);
		PlayerPrefs.SetInt("sound", OptionsMenu.sound ? 1 : 0);
		PlayerPrefs.SetInt("language", (int)Localisation.language);
		PlayerPrefs.Save();
	}

	public static void Load()
	{
		// NOTHING SAVED YET: SOUND ON, ENGLISH
		Statistics.highScore = PlayerPrefs.GetInt("highScore", 0);
		Statistics.gameOvers = PlayerPrefs.GetInt("gameOvers", 0);
		OptionsMenu.sound = PlayerPrefs.GetInt("sound", 1) == 1;
		// The language is stored as the enum's number, so reordering Language changes what saved
		// values mean.
		Localisation.language = (Localisation.Language)PlayerPrefs.GetInt("language", (int)Localisation.Language.english);
		AudioListener.volume = OptionsMenu.sound ? 1.0f : 0;
	}
}

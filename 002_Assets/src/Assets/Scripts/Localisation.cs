/*
 * Keeps the chosen language and its GUI textures in statics. Awake restores saved settings and
 * loads textures for the saved language. LoadTextures can later reload them for another language
 * and, when asked, put them straight onto the menu objects in the scene.
 */
using UnityEngine;

public class Localisation
{
	public enum Language { english, portuguese }
	public static Language language;

	public static Texture mainMenu;
	public static Texture optionsMenu;
	public static Texture loading;
	public static Texture touchToBegin;
	public static Texture gui_Record;
	public static Texture pauseMenu;
	public static Texture share;
	public static Texture toast_SignInFailed;
	public static Texture toast_ScorePosted;
	public static Texture toast_FailedToConnect;

	public static void Awake()
	{
		// THE SAVED LANGUAGE AND SOUND COME FIRST
		GameController.Load();
		LoadTextures(language, false);
	}

	public static void LoadTextures(Language lang, bool showNow)
	{
		// The enum name becomes the folder, so Language.portuguese reads
		// Localisation/portuguese/MainMenu and so on; a file that is not there leaves its field
		// null through the as-cast.
		string folder = "Localisation/" + lang + "/";
		mainMenu = Resources.Load(folder + "MainMenu") as Texture;
		optionsMenu = Resources.Load(folder + "OptionsMenu") as Texture;
		loading = Resources.Load(folder + "Loading") as Texture;
		touchToBegin = Resources.Load(folder + "TouchToBegin") as Texture;
		gui_Record = Resources.Load(folder + "Record") as Texture;
		pauseMenu = Resources.Load(folder + "PauseMenu") as Texture;
		share = Resources.Load(folder + "Share") as Texture;
		toast_SignInFailed = Resources.Load(folder + "Toast_SignInFailed") as Texture;
		toast_ScorePosted = Resources.Load(folder + "Toast_ScorePosted") as Texture;
		toast_FailedToConnect = Resources.Load(folder + "Toast_FailedToConnect") as Texture;
		// With showNow false only the static fields change; objects already drawn keep their old
		// textures.
		if(!showNow)
			return;

		// PUT THEM ON THE OPEN MENUS (EACH BUTTON HAS ITS OWN COPY OF THE MATERIAL)
		MainMenu menu = MainMenu.Instance;
		// Needs MainMenu.Instance and OptionsMenu.Instance to be set, or the member access throws;
		// each listed object gets its menu's whole texture as main texture.
		foreach(GameObject button in new GameObject[] { menu.btn_Play, menu.btn_Options, menu.btn_Achievements, menu.btn_Leaderboard })
			button.renderer.material.SetTexture("_MainTex", mainMenu);
		menu.loading.renderer.material.SetTexture("_MainTex", loading);
		OptionsMenu options = OptionsMenu.Instance;
		foreach(GameObject item in new GameObject[] { options.go_sound, options.go_soundToggle, options.go_language, options.languageFlag, options.moreGames })
			item.renderer.material.SetTexture("_MainTex", optionsMenu);
	}
}

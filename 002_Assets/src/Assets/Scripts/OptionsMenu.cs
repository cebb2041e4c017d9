/*
 * Builds and runs the options page, which starts one screen width to the right, the distance
 * MainMenu.Slide moves the screens container for page 2. Awake lays out a sound row, a language
 * row, a moreGames button and a back button from the screen width, with each control taking its
 * image from one localised atlas by scale and offset. Update greys a control on press. On release
 * it toggles sound through the global listener volume, or toggles the language and reloads
 * localised textures, saving through GameController; it then resets the toggle image and every
 * colour. Clicks play through MainMenu's static source, so a MainMenu must have run Awake.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
	public static GameObject options;
	
	public GameObject go_sound;
	public GameObject go_soundToggle;
	public GameObject btn_Back;
	public GameObject moreGames;
	
	public GameObject go_language;
	public GameObject languageFlag;
	
	private Vector2[] toggle;
	private Vector2 eng;
	private Vector2 pt;
	
	public static bool sound;
	
	private static OptionsMenu instance;
	public static OptionsMenu Instance { get { return instance; }}
	
	void Awake()
	{
		instance = this;
		options = gameObject;
		// Placed at x = Screen.width, matching the -Screen.width that MainMenu.Slide moves the
		// container for page 2.
		options.transform.position = new Vector3(Screen.width, 0, options.transform.position.z);
		// BUILD SIZE ATTRIBUTES
		Localisation.Awake();
		float size = Screen.width * 0.9f;
		float centerWidth = (Screen.width - size) / 2f;
		
		// SETUP "SOUND"
		go_sound.transform.localScale = new Vector3(size / 2f, size / 8, 1);
		// The label is half the 90% width and left-aligned to the margin, two row heights below
		// where MainMenu places its logo.
		go_sound.transform.localPosition = new Vector3(Screen.width / -2 + go_sound.transform.localScale.x / 2 + centerWidth, Screen.height / 2 - size / 8 - centerWidth - go_sound.transform.localScale.y * 2, go_sound.transform.localPosition.z);
		go_sound.renderer.material.SetTexture("_MainTex", Localisation.optionsMenu);
		// Scale 0.5 x 0.125 with offset (0, 0.875) samples the top-left half-width, eighth-height
		// cell of the atlas.
		go_sound.renderer.material.SetTextureScale("_MainTex", new Vector2(0.5F, 0.125F));
		go_sound.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, .875F));
		
		// SETUP SOUND TOGGLE
		go_soundToggle.transform.localScale = new Vector3(size / 6, size / 6, 1);
		// A square a sixth of the 90% width, right-aligned to the margin on the sound row.
		go_soundToggle.transform.localPosition = new Vector3(Screen.width / 2 - go_soundToggle.transform.localScale.x / 2 - centerWidth, go_sound.transform.localPosition.y, go_soundToggle.transform.localPosition.z);
		go_soundToggle.renderer.material.SetTexture("_MainTex", Localisation.optionsMenu);
		go_soundToggle.renderer.material.SetTextureScale("_MainTex", new Vector2(0.125F, 0.125F));

		// SETUP LANGUAGE
		eng = new Vector2(0.25f, 0.75f);
		pt = new Vector2(0f, 0.75f);
		go_language.transform.localScale = new Vector3(size, size / 8, 1);
		go_language.transform.localPosition = new Vector3(Screen.width / -2 + go_language.transform.localScale.x / 2 + centerWidth, go_sound.transform.localPosition.y - go_language.transform.localScale.y * 1.5f, go_language.transform.localPosition.z);
		go_language.renderer.material.SetTexture("_MainTex", Localisation.optionsMenu);
		go_language.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, 0.125F));
		go_language.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, .625F));

		// SETUP LANGUAGE TOGGLE
		languageFlag.transform.localScale = new Vector3(size / 3f, size / 6, 1);
		// A third of the 90% width, right-aligned on the language row.
		languageFlag.transform.localPosition = new Vector3(Screen.width / 2 - size / 3f / 2f - centerWidth, go_language.transform.localPosition.y, languageFlag.transform.localPosition.z);
		languageFlag.renderer.material.SetTexture("_MainTex", Localisation.optionsMenu);
		languageFlag.renderer.material.SetTextureScale("_MainTex", new Vector2(0.25F, 0.125F));
		
		// SETUP MOREGAMES
		moreGames.transform.localScale = new Vector3(size / 2, size / 4, 1);
		// Same baseline formula as MainMenu's tempY, so this row lines up with the sign-in icons.
		moreGames.transform.localPosition = new Vector3(Screen.width / 2 - size / 4 - centerWidth, Screen.height / -2 + Screen.width / 6 * 1.75f, moreGames.transform.localPosition.z);
		moreGames.renderer.material.SetTexture("_MainTex", Localisation.optionsMenu);
		moreGames.renderer.material.SetTextureScale("_MainTex", new Vector2(1F, 0.5F));
		moreGames.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
		
		// SETUP BACK BUTTON
		size *= 0.75f;
		btn_Back.transform.localScale = new Vector3(size / 2, size / 4, 1);
		btn_Back.transform.localPosition = new Vector3(Screen.width / -2 + size / 4 + centerWidth, moreGames.transform.localPosition.y, btn_Back.transform.localPosition.z);
		
		// SETUP BUTTONS' TEXTURE
		if(Localisation.language == Localisation.Language.portuguese)
			languageFlag.renderer.material.SetTextureOffset("_MainTex", pt);
		else
			languageFlag.renderer.material.SetTextureOffset("_MainTex", eng);
		
		// Toggle cells: 0 off, 1 on, 2 the pressed look shown while off. Update reads this array,
		// so it must be built here.
		toggle = new Vector2[3];
		toggle[0] = new Vector2(0.5f, 0.875f);
		toggle[1] = new Vector2(0.75f, 0.875f);
		toggle[2] = new Vector2(0.625f, 0.875f);
		
		if(sound)
			go_soundToggle.renderer.material.SetTextureOffset("_MainTex", toggle[1]);
		else
			go_soundToggle.renderer.material.SetTextureOffset("_MainTex", toggle[0]);
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			Ray ray = CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out CameraGUI.hit, Mathf.Infinity) && CameraGUI.hit.transform.gameObject.CompareTag("Button"))
 			{
				switch(CameraGUI.hit.transform.gameObject.name)
				{
				case "SoundToggle":
					// A press while sound is off shows the pressed cell; while on, the toggle is
					// greyed instead.
					if(!sound)
						go_soundToggle.renderer.material.SetTextureOffset("_MainTex", toggle[2]);
					else
						go_soundToggle.renderer.material.color = Color.gray;
					break;
				case "Language":
				// The label and the flag both toggle the language; the press greys whichever one
				// was hit.
				case "LanguageFlag":
					CameraGUI.hit.transform.gameObject.renderer.material.color = Color.gray;
					break;
				case "Btn_Back":
					btn_Back.renderer.material.color = Color.gray;
					break;
				case "_MoreGames":
					moreGames.renderer.material.color = Color.gray;
					break;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			Ray ray = CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out CameraGUI.hit, Mathf.Infinity) && CameraGUI.hit.transform.gameObject.CompareTag("Button"))
			{
				switch(CameraGUI.hit.transform.gameObject.name)
				{
				case "SoundToggle":
					// The new value is saved at once and applied through AudioListener.volume,
					// which mutes or restores every source, music included.
					sound = !sound;
					GameController.Save();
					if(sound)
						AudioListener.volume = 1.0f;
					else
						AudioListener.volume = 0;
					MainMenu.btnSource.PlayOneShot(MainMenu.btnSource.clip);
					break;
				case "Language":
				case "LanguageFlag":
					// Switches to the other language and updates the flag cell, then saves and
					// reloads localised textures.
					if(Localisation.language == Localisation.Language.portuguese)
					{	
						Localisation.language = Localisation.Language.english;
						languageFlag.renderer.material.SetTextureOffset("_MainTex", eng);
					}
					else
					{
						Localisation.language = Localisation.Language.portuguese;
						languageFlag.renderer.material.SetTextureOffset("_MainTex", pt);
					}
					GameController.Save();
					Localisation.LoadTextures(Localisation.language, true);
					MainMenu.btnSource.PlayOneShot(MainMenu.btnSource.clip);
					break;
				// MainMenu.Update also handles Btn_Back and performs the slide; here the code only
				// resets the colour and plays the click.
				case "Btn_Back":
					btn_Back.renderer.material.color = Color.white;
					MainMenu.btnSource.PlayOneShot(MainMenu.btnSource.clip);
					break;
				case "_MoreGames":
					moreGames.renderer.material.color = Color.white;
					// Hands off to the platform's store search, then plays the click.
					Application.OpenURL("market://search?q=pub:Sample+Publisher");
					MainMenu.btnSource.PlayOneShot(MainMenu.btnSource.clip);
					break;
				}
			}
			
			// After every release, hit or not, the toggle image is reset from sound, which also
			// undoes the pressed cell, and each greyed control goes back to white.
			if(sound)
				go_soundToggle.renderer.material.SetTextureOffset("_MainTex", toggle[1]);
			else
				go_soundToggle.renderer.material.SetTextureOffset("_MainTex", toggle[0]);
			if(go_soundToggle.renderer.material.color != Color.white)
				go_soundToggle.renderer.material.color = Color.white;
			if(go_language.renderer.material.color != Color.white)
				go_language.renderer.material.color = Color.white;
			if(languageFlag.renderer.material.color != Color.white)
				languageFlag.renderer.material.color = Color.white;
			if(btn_Back.renderer.material.color != Color.white)
				btn_Back.renderer.material.color = Color.white;
			if(moreGames.renderer.material.color != Color.white)
				moreGames.renderer.material.color = Color.white;
		}
	}
}

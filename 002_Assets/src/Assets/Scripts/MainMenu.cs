/*
 * Builds and drives the title screen: Awake sizes and places the logo, four menu buttons, a
 * loading bar and two sign-in icons from the screen width, points the buttons at regions of one
 * shared localised atlas material, and starts Facebook setup if it has not run yet. Update loops
 * the music, raycasts clicks and taps through the GUI camera, and picks a control by tag and
 * object name. It greys a button on press and acts on release. Options and Back only set a target
 * page and a slide flag; Slide then moves the shared screens container a step each frame until it
 * reaches that page. Play starts a coroutine that fades a mask in, lowers the music and loads the
 * gameplay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour
{
	public static MainMenu mainMenuInstance;

	/// <summary>
	/// Set on every Awake, so it points at the latest menu, while mainMenuInstance keeps the first
	/// one assigned.
	/// </summary>
	private static MainMenu instance;
	public static MainMenu Instance { get { return instance; }}
	
	public GameObject screens;
	public GameObject mainMenu;
	public GameObject optionsMenu;
	public GameObject loading;
	public GameObject logo;
	public GameObject btn_Play;
	public GameObject btn_Options;
	public GameObject btn_Achievements;
	public GameObject btn_Leaderboard;
	public GameObject signIn_Facebook;
	public GameObject signIn_GooglePlay;
	
	public Material buttons;
	
	public static Vector3 loadingPos;
	/// <summary>
	/// Static so other scripts can play the click through MainMenu.btnSource; they need this Awake
	/// to have run first.
	/// </summary>
	public static AudioSource btnSource;
	public static AudioSource music;
	
	/// <summary>
	/// screen is the target page (1 main, 2 options) and slide says whether Slide still has to move
	/// the container toward it; the code always sets both together.
	/// </summary>
	private bool slide;
	private int screen;
	
	void Awake()
	{
		instance = this;
		if(mainMenuInstance == null)
			mainMenuInstance = this;
		
		// SETUP LOGO
		float size = Screen.width * 0.9f;
		// Margin left on each side by a 90%-wide element: on a 720-pixel-wide screen size is 648
		// and centerWidth is 36.
		float centerWidth = (Screen.width - size) / 2f;
		logo.transform.localScale = new Vector3(size, size / 4f, 1);
		// The logo's top edge ends one margin below the top of the screen: half the height, minus
		// half the logo's height (size/8), minus the margin.
		logo.transform.localPosition = new Vector3(0, Screen.height / 2 - size / 8 - centerWidth, logo.transform.localPosition.z);
		
		// GRAB AUDIO
		music = ((AudioSource)gameObject.GetComponent("AudioSource"));
		// The scene must contain an object named [Menu] with an AudioSource, or this lookup fails.
		btnSource = ((AudioSource)GameObject.Find("[Menu]").GetComponent("AudioSource"));
		
		// SETUP BUTTONS
		Localisation.Awake();
		buttons.SetTexture("_MainTex", Localisation.mainMenu);
		
		// SETUP PLAY
		btn_Play.transform.localScale = new Vector3(size, size / 8, 1);
		// Each button is size/8 high. Play sits two button heights below the logo, and each later
		// button sits 1.5 heights below the one above it, leaving half a height of gap.
		btn_Play.transform.localPosition = new Vector3(0, logo.transform.localPosition.y - btn_Play.transform.localScale.y * 2, btn_Play.transform.localPosition.z);
		btn_Play.renderer.material = buttons;
		// All four buttons share the atlas; offsets 0.75, 0.5, 0.25 and 0 move each one's sampled
		// region down the texture.
		btn_Play.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, .75F));
		
		// SETUP OPTIONS
		btn_Options.transform.localScale = new Vector3(size, size / 8, 1);
		btn_Options.transform.localPosition = new Vector3(0, btn_Play.transform.localPosition.y - btn_Options.transform.localScale.y * 1.5f, btn_Play.transform.localPosition.z);
		btn_Options.renderer.material = buttons;
		btn_Options.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, .5F));
		
		// SETUP ACHIEVEMENTS
		btn_Achievements.transform.localScale = new Vector3(size, size / 8, 1);
		btn_Achievements.transform.localPosition = new Vector3(0, btn_Options.transform.localPosition.y -btn_Achievements.transform.localScale.y * 1.5f, btn_Play.transform.localPosition.z);
		btn_Achievements.renderer.material = buttons;
		btn_Achievements.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, .25F));
		
		// SETUP LEADERBOARD
		btn_Leaderboard.transform.localScale = new Vector3(size, size / 8, 1);
		btn_Leaderboard.transform.localPosition = new Vector3(0, btn_Achievements.transform.localPosition.y -btn_Leaderboard.transform.localScale.y * 1.5f, btn_Play.transform.localPosition.z);
		btn_Leaderboard.renderer.material = buttons;
		btn_Leaderboard.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
		
		// SETUP LOADING BUTTON
		float tempY = Screen.height / -2 + Screen.width / 6 * 1.75f;
		size = Screen.width * 0.75f;
		loading.transform.localScale = new Vector3(size, size / 8, 1);							// * 0.75f for the specific size
		// The bar is 75% of the width and right-aligned to the margin: at width 720, x = 360 - 270
		// - 36 = 54.
		loadingPos = new Vector3(Screen.width / 2 - size / 2f - centerWidth, tempY, loading.transform.localPosition.z);
		loading.transform.localPosition = loadingPos;
		// Hidden until LoadGame shows it, on the same row as the sign-in icons.
		loading.renderer.enabled = false;
		loading.renderer.material.SetTexture("_MainTex", Localisation.loading);

		// SETUP GOOGLE PLAY AND FACEBOOK SIGN IN
		size = Screen.width / 6;
		signIn_Facebook.transform.localScale = new Vector3(size, size, 1);
		signIn_Facebook.transform.localPosition = new Vector3(Screen.width / 2 - size / 2f - centerWidth, tempY, signIn_Facebook.transform.localPosition.z);
		
		signIn_GooglePlay.transform.localScale = new Vector3(size, size, 1);
		signIn_GooglePlay.transform.localPosition = new Vector3(signIn_Facebook.transform.localPosition.x - size - centerWidth, tempY, signIn_GooglePlay.transform.localPosition.z);
		
		// MAIN MENU
		screen = 1;
		slide = false;
		// Facebook initialisation is skipped when SocialNetworks already reports it initialised,
		// so reloading the menu does not repeat it.
		if(!SocialNetworks.isInitialized)
			SocialNetworks.FacebookInit();
	}
	
	void Update ()
	{
		// When the clip ends or playback stops for any reason, the track restarts from 4.15
		// seconds, so later loops skip the clip's opening.
		if(music.time >= music.clip.length || !music.isPlaying)
		{
			music.time = 4.15f;
			music.Play();
		}
			
		// A press only greys the button it hit. A release performs the action and then whitens all
		// six, so a release over nothing still clears the grey.
		if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			Ray ray = CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition);
			// Only objects tagged Button react. The hit is kept in the shared CameraGUI.hit, and
			// the case is chosen by GameObject name, so a renamed scene object matches no case.
			if(Physics.Raycast(ray, out CameraGUI.hit, Mathf.Infinity) && CameraGUI.hit.transform.gameObject.CompareTag("Button"))
 			{
				switch(CameraGUI.hit.transform.gameObject.name)
				{
				case "Btn_Play":
					btn_Play.renderer.material.color = Color.gray;
					break;
				case "Btn_Options":
					btn_Options.renderer.material.color = Color.gray;
					break;
				case "Btn_Achievements":
					btn_Achievements.renderer.material.color = Color.gray;
					break;
				case "Btn_Leaderboard":
					btn_Leaderboard.renderer.material.color = Color.gray;
					break;
				case "SignIn_Facebook":
					signIn_Facebook.renderer.material.color = Color.gray;
					break;
				case "SignIn_GooglePlay":
					signIn_GooglePlay.renderer.material.color = Color.gray;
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
				case "Btn_Play":
					// The scene load happens only after the coroutine's fade, not on this frame.
					StartCoroutine("LoadGame");
					btnSource.PlayOneShot(btnSource.clip);
					break;
				case "Btn_Options":
					// Options and Back only set the target page here; Slide does the movement over
					// the following frames.
					screen = 2;
					slide = true;
					btnSource.PlayOneShot(btnSource.clip);
					break;
				case "Btn_Back":
					screen = 1;
					slide = true;
					btnSource.PlayOneShot(btnSource.clip);
					break;
				case "Btn_Achievements":
					// Without a Google Play sign-in, the code signs in first and opens
					// achievements from the callback only on success; on failure the
					// sign-in-failed toast shows instead. The click plays at once either way.
					if(!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
						GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
							if(success)
								GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
							else
							{
								Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_SignInFailed);
								Toast.show = true;
							}
						});
					else
						GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
					btnSource.PlayOneShot(btnSource.clip);
					break;
				case "Btn_Leaderboard":
					// Same sign-in-then-show flow as achievements, for the leaderboard.
					if(!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
						GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
							if(success)
								GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
							else
							{
								Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_SignInFailed);
								Toast.show = true;
							}
						});
					else
						GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
					btnSource.PlayOneShot(btnSource.clip);
					break;
				case "SignIn_Facebook":
					// Login starts only when Facebook is not already logged in.
					if(!FB.IsLoggedIn)
						SocialNetworks.FacebookLogin();
					btnSource.PlayOneShot(btnSource.clip);
					break;
				case "SignIn_GooglePlay":
					// Sign-in only: success does nothing more here, and failure shows the toast.
					if(!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
						GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
						if(!success)
						{
							Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_SignInFailed);
							Toast.show = true;
						}
						});
					btnSource.PlayOneShot(btnSource.clip);
					break;
				}
			}
			btn_Play.renderer.material.color = Color.white;
			btn_Options.renderer.material.color = Color.white;
			btn_Achievements.renderer.material.color = Color.white;
			btn_Leaderboard.renderer.material.color = Color.white;
			signIn_Facebook.renderer.material.color = Color.white;
			signIn_GooglePlay.renderer.material.color = Color.white;
		}
		
		// On Android, Escape returns from options to the main page and Menu opens options from the
		// main page; each key acts only on its matching page.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				if(screen == 2)
				{
					screen = 1;
					slide = true;
					btnSource.PlayOneShot(btnSource.clip);
				}
			}
			else if(Input.GetKeyUp(KeyCode.Menu) && screen == 1)
			{
				screen = 2;
				slide = true;
				btnSource.PlayOneShot(btnSource.clip);
			}
		}
		
		// Slide clears the flag itself once the container reaches the target.
		if(slide)
			Slide(screen);
	}
	
	/// <summary>
	/// Moves the screens container one screen width per second toward x = 0 (page 1) or x =
	/// -Screen.width (page 2), clamping the last step's overshoot. At width 720 and 60 fps that is
	/// 12 units a frame, so a full slide takes about a second. Any other page value does nothing
	/// and leaves slide set.
	/// </summary>
	private void Slide(int scr)
	{
		if(scr == 1)
		{
			if(screens.transform.position.x < 0)
			{
				screens.transform.position += new Vector3(Screen.width * Time.deltaTime, 0, 0);
				if(screens.transform.position.x > 0)
					screens.transform.position = new Vector3(0, screens.transform.position.y, screens.transform.position.z);
			}
			else
				slide = false;
		}
		else if(scr == 2)
		{
			if(screens.transform.position.x > Screen.width * -1)
			{
				screens.transform.position -= new Vector3(Screen.width * Time.deltaTime, 0, 0);
				if(screens.transform.position.x < Screen.width * -1)
					screens.transform.position = new Vector3(Screen.width * -1, screens.transform.position.y, screens.transform.position.z);
			}
			else
				slide = false;
		}
	}
	
	/// <summary>
	/// Shows the loading bar, then raises the mask alpha from 0 to 1 in 0.01 steps, each at least
	/// 0.01 s apart, lowering the music volume by 0.01 per step before loading Gameplay.
	/// </summary>
	IEnumerator LoadGame()
	{
		loading.renderer.enabled = true;
		for(float f = 0; f <= 1; f += 0.01f)
		{
			Color c = new Color(1, 1, 1, f);
			CameraGUI.mask.renderer.material.color = c;
			music.volume -= 0.01f;
			yield return new WaitForSeconds(0.01f);
		}
		Application.LoadLevel("Gameplay");
	}
	
	/// <summary>
	/// A non-null Error is reported first; with no error, the login counts as cancelled unless
	/// FB.IsLoggedIn is true.
	/// </summary>
	public static void LoginCallback(FBResult result)
	{
		if (result.Error != null)
		{
			print ("ERROR: " + result.Error);
		}
		else if (FB.IsLoggedIn)
		{
			print ("Login was successful!");
		}
		else
		{
			print ("ERROR: Login cancelled by the user.");
		}
	}
}

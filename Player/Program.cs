// The player: does Unity's part for the game on the engine stand-in (stubs/UnityEngine). It builds the MainMenu and
// Gameplay scenes, loads MainMenu, then plays the commands on its command line, one or more frames each:
//   tap NAME | hold X Y FRAMES | release | key Escape|Menu | run FRAMES | android | offline | online | dump
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Engine.build must be set before the first Load, which calls it to fill each scene; the
	/// commands then run against the loaded MainMenu.
	/// </summary>
	public static void Main(string[] args)
	{
		Engine.build = Build;
		Engine.Load("MainMenu");
		Play(args);
	}

	public static void Play(params string[] commands)
	{
		for(int i = 0; i < commands.Length; i++)
		{
			// Echoes the command and its arguments: hold spans four words, tap, key and run two,
			// others one, so "run 60" prints "> run 60"; Math.Min keeps a command cut off at the
			// end from reading past the array.
			Debug.Log("> " + string.Join(" ", commands, i, Math.Min(commands.Length - i, commands[i] == "hold" ? 4 : Array.IndexOf(new[] { "tap", "key", "run" }, commands[i]) >= 0 ? 2 : 1)));
			switch(commands[i])
			{
			case "tap":
				// press and release where the object is drawn: the scripts' own hit test decides what is hit
				Input.mousePosition = CameraGUI.guiCamera.WorldToScreenPoint(GameObject.Find(commands[++i]).transform.position);
				// The first frame sees the press, the second the release, since Engine.Frame
				// clears mouseDown and mouseUp after each frame.
				Input.mouseDown = true;
				Engine.Frame();
				Input.mouseUp = true;
				Engine.Frame();
				break;
			case "hold":
				Input.mousePosition = new Vector3(float.Parse(commands[++i]), float.Parse(commands[++i]), 0);
				// A press is raised only if not already held, so a second hold just moves the
				// pointer; after one frame only mouseHeld stays set.
				Input.mouseDown = !Input.mouseHeld;
				Input.mouseHeld = true;
				Frames(int.Parse(commands[++i]));
				break;
			case "release":
				Input.mouseHeld = false;
				Input.mouseUp = true;
				Engine.Frame();
				break;
			case "key":
				// The word must name a KeyCode, such as Escape, or Enum.Parse throws; keysUp is
				// cleared after this frame, so GetKeyUp sees it once.
				Input.keysUp.Add((KeyCode)Enum.Parse(typeof(KeyCode), commands[++i]));
				Engine.Frame();
				break;
			case "run":
				Frames(int.Parse(commands[++i]));
				break;
			case "android":
				Application.platform = RuntimePlatform.Android;
				break;
			case "offline":
			case "online":
				FB.offline = GooglePlayGames.PlayGamesPlatform.offline = commands[i] == "offline";
				break;
			case "dump":
				Dump();
				break;
			default:
				Debug.Log("commands: tap NAME | hold X Y FRAMES | release | key Escape|Menu | run FRAMES | android | offline | online | dump");
				break;
			}
		}
	}

	private static void Frames(int count)
	{
		for(int frame = 0; frame < count; frame++)
			Engine.Frame();
	}

	/// <summary>
	/// Reading renderer.material here gives any renderer whose material was assigned its own copy,
	/// so a dump can separate materials that were shared.
	/// </summary>
	private static void Dump()
	{
		foreach(GameObject o in Engine.objects)
		{
			string line = o.name + " at " + o.transform.position + " scale " + o.transform.localScale;
			if(o.renderer != null)
			{
				Material material = o.renderer.material;
				line += (o.renderer.enabled ? " shown" : " hidden") + " texture " + (material.mainTexture == null ? "none" : material.mainTexture.name)
					+ " offset " + material.mainTextureOffset + " colour " + material.color;
			}
			if(o.GetComponent<TextMesh>() != null)
				line += " text \"" + o.GetComponent<TextMesh>().text + "\"";
			Debug.Log(line);
		}
		Debug.Log("sound volume " + AudioListener.volume);
	}

	// the scenes: what the scripts look up, with the GUI in front of a GUI camera that shows one unit a pixel,
	// and the game world in front of the main camera, further on; the scripts' Awake lay out the rest
	private static void Build(string level)
	{
		// GUI becomes layer 1, which Button gives every button; it must be set before the first
		// Button call, or NameToLayer returns -1.
		LayerMask.names = new List<string> { "Default", "GUI" };
		// Size half the screen height gives one unit per pixel: 800 pixels high, size 400, 800
		// units shown.
		Add("GUI Camera", null, 0, 0, -10, typeof(Camera), typeof(CameraGUI)).GetComponent<Camera>().orthographicSize = Screen.height / 2f;
		GameObject mask = Add("Mask", null, 0, 0, -2, typeof(Renderer), typeof(Collider));
		mask.transform.localScale = new Vector3(Screen.width, Screen.height, 1);
		mask.renderer.material.color = new Color(1, 1, 1, 0);
		mask.collider.enabled = false;
		// A quarter screen below centre, sized from the width: on 480 by 800 it is 384 by 96 at y
		// -200.
		Add("Toast", null, 0, Screen.height / -4f, -6, typeof(Renderer), typeof(Toast)).transform.localScale = new Vector3(Screen.width * 0.8f, Screen.width / 5f, 1);
		if(level == "MainMenu")
			BuildMainMenu();
		else
			BuildGameplay();

		// as Unity's inspector does: each public GameObject field of the scene's scripts gets the object of that name
		foreach(MonoBehaviour script in Engine.All<MonoBehaviour>())
			foreach(FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// This runs before Load sends Awake, so scripts wake with these fields set. Names
				// compare through Key, so btn_Play finds Btn_Play and moreGames finds _MoreGames;
				// the first match in creation order wins, and non-GameObject fields or names with
				// no match keep their value.
				GameObject found = Engine.objects.Find(o => Key(o.name) == Key(field.Name));
				if(field.FieldType == typeof(GameObject) && found != null)
					field.SetValue(script, found);
			}
	}

	private static void BuildMainMenu()
	{
		// Engine.Frame stops a playing source once its time reaches the clip length, so the
		// 30-second music stops after about 1800 frames.
		Add("[Menu]", null, 0, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>().clip = Clip("Click", 0.2f);
		GameObject screens = Add("Screens", null, 0, 0, 0);
		GameObject menu = Add("MainMenu", screens, 0, 0, 0, typeof(MainMenu), typeof(AudioSource));
		menu.GetComponent<AudioSource>().clip = Clip("Menu music", 30);
		menu.GetComponent<MainMenu>().buttons = new Material();
		Add("Logo", menu, 0, 0, 0, typeof(Renderer));
		Add("Loading", menu, 0, 0, -1, typeof(Renderer));
		foreach(string name in new[] { "Btn_Play", "Btn_Options", "Btn_Achievements", "Btn_Leaderboard", "SignIn_Facebook", "SignIn_GooglePlay" })
			Button(name, menu);
		GameObject options = Add("OptionsMenu", screens, 0, 0, 0, typeof(OptionsMenu));
		Add("Sound", options, 0, 0, 0, typeof(Renderer));
		foreach(string name in new[] { "SoundToggle", "Language", "LanguageFlag", "_MoreGames", "Btn_Back" })
			Button(name, options);
	}

	private static void BuildGameplay()
	{
		GameObject world = Add("Main Camera", null, 0, 0, 40, typeof(Camera), typeof(TouchController), typeof(GameTime));
		world.tag = "MainCamera";
		world.GetComponent<Camera>().orthographicSize = 40;
		// Falling from y 30 under gravity, the ball's screen y goes negative below y -40 (camera
		// at 0, size 40 gives 10 pixels a unit), where Ball.Update ends a running game.
		Add("Ball", null, 0, 30, 50, typeof(Renderer), typeof(Collider), typeof(Rigidbody), typeof(Ball)).transform.localScale = new Vector3(5, 5, 5);
		GameObject foot = Add("Foot", null, 0, -25, 50, typeof(Renderer), typeof(Collider), typeof(Rigidbody));
		foot.transform.localScale = new Vector3(8, 2, 5);
		foot.rigidbody.useGravity = false;
		Add("Pitch", null, 0, 0, 60, typeof(Collider)).transform.localScale = new Vector3(1000, 1000, 1);
		Add("Backdrop", null, 0, 0, 20, typeof(Collider)).transform.localScale = new Vector3(Screen.width, Screen.height, 1);
		foreach(string name in new[] { "SFX_Whistle", "SFX_Audience", "SFX_Ball" })
			Add(name, null, 0, 0, 0, typeof(AudioSource));

		GameObject game = Add("PlayerController", null, 0, 0, 0, typeof(PlayerController), typeof(AudioSource));
		game.GetComponent<AudioSource>().clip = Clip("Game music", 30);
		Add("GUI_TouchToBegin", game, 0, Screen.height / 8f, 0, typeof(Renderer));
		Add("GUI_Record", game, 0, 0, 0, typeof(Renderer));
		Button("Btn_Pause", game);
		GameObject pause = Add("PauseBG", Add("PauseBG_Parent", game, 0, 0, -3), 0, 0, 0, typeof(Renderer));
		Button("Btn_Resume", pause);
		Button("Btn_Exit", pause);
		Add("Loading", game, 0, 0, 0, typeof(Renderer));
		GameObject social = Add("Social", game, 0, 0, -3);
		PlayerController player = game.GetComponent<PlayerController>();
		// Set by hand: share_Facebook and share_Leaderboard match no object name and scoreText is
		// a TextMesh, so Build's matching loop skips them.
		player.share_Facebook = Button("PostTo_Facebook", social);
		player.share_Leaderboard = Button("PostTo_Leaderboard", social);
		Add("ScoreBG", game, 0, 0, 0, typeof(Renderer));
		player.scoreText = Add("ScoreText", game, 0, 0, -1, typeof(TextMesh), typeof(Renderer)).GetComponent<TextMesh>();
		// An array, so the matching loop skips it. x = (3 - i) * 30 - 40 puts Digit_0 to Digit_3
		// at 50, 20, -10 and -40, at y 380, 20 pixels below the top.
		player.digits_HighScore = new GameObject[4];
		for(int i = 0; i < 4; i++)
			player.digits_HighScore[i] = Add("Digit_" + i, game, (3 - i) * 30 - 40, Screen.height / 2f - 20, 0, typeof(Renderer));
	}

	private static GameObject Add(string name, GameObject parent, float x, float y, float z, params Type[] types)
	{
		GameObject o = new GameObject(name, types);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	private static GameObject Button(string name, GameObject parent)
	{
		GameObject button = Add(name, parent, 0, 0, 0, typeof(Renderer), typeof(Collider));
		button.tag = "Button";
		button.layer = LayerMask.NameToLayer("GUI");
		return button;
	}

	private static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	/// <summary>
	/// Drops every go_ and underscore anywhere in the name, then lowercases: go_sound and Sound
	/// both give sound.
	/// </summary>
	private static string Key(string name)
	{
		return name.Replace("go_", "").Replace("_", "").ToLower();
	}
}

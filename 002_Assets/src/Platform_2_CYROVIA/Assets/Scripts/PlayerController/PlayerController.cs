using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour 
{
	#region Fields - public
	
	public GameObject foot, 
	gui_TouchToBegin, 
	gui_Record, 
	btn_Pause,	
	btn_Resume,	
	btn_Exit, 
	pauseBG, 
	pauseBG_Parent, 
	loading, 
	social, 
	share_Leaderboard, 
	share_Facebook, 
	scoreBG;
	public GameObject[] digits_HighScore;
	public TextMesh scoreText;
	
	#endregion
	
	
	#region Fields - private

	private static int _score;
	private static int gameOvers;
	
	public static int[] digits;
	/// <summary>
	/// Statics outlive a scene load, so Awake resets these flags each time the level starts.
	/// </summary>
	public static bool start, gameOver, isPaused, exiting, showPauseInterface, isShowingSocial;
	
	private float social_ShowPosition, social_HidePosition, pauseRotation;
	
	public static Vector2[] number;
	private static Vector2 nullNumber;
	private static Hashtable slotXpos = new Hashtable();//each board's digit x positions, as they were before any digit was moved

	public static AudioSource music, sfx_Whistle, sfx_Audience, sfx_BallKick;
	public static AudioClip[] whistle, ballKick;
	public static AudioClip crowdSad;
	private static PlayerController instance;

	#endregion
	
	
	#region Properties

	private PlayerController(){}//make the PlayerController a Singleton object, that simply means there will only ever be one instance of the PlayerController in memory
	
	/// <summary>
	/// Returns null until Awake has run; GameOver uses it.
	/// </summary>
	public static PlayerController Instance{ //when referencing PlayerController.instance anywhere in the game, it will show us the only instance of the PlayerController in memory
		get{return instance;}
	}

	public static int score {//this is a property, its a way of accessing a value like we would a variable, but with a function behind it that we're in control of
		get{ return _score; }//when we 'GET' the score, we actually get the value from '_score'
		// Out-of-range values are ignored, not clamped: setting 10000 leaves the old value. 0 to
		// 9999 fits the four display digits.
		set{ if (value >= 0 && value <= 9999) _score = value; } //when we 'SET' the score, we are setting 'value' into the '_score' variable, learn more about properties in the Unity manual if you're interested
	}

	#endregion


	private void Awake()
	{
		//this object is a unique instance of this class, the Singleton, that is, all other scripts that require this object will only ever reference this object. in this way we can share and alter information between other scripts with confidence. 
		instance = this;

		GameController.Load ();
	
		//load in the audio files
		whistle = new AudioClip[3];
		whistle[0] = Resources.Load("[Audio]/Whistle_01") as AudioClip;
		whistle[1] = Resources.Load("[Audio]/Whistle_02") as AudioClip;
		whistle[2] = Resources.Load("[Audio]/Whistle_03") as AudioClip;

		ballKick = new AudioClip[2];
		ballKick[0] = Resources.Load("[Audio]/Ball_01") as AudioClip;
		ballKick[1] = Resources.Load("[Audio]/Ball_02") as AudioClip;

		crowdSad = Resources.Load("[Audio]/Crowd_Sad") as AudioClip;

		sfx_Whistle = GameObject.Find ("SFX_Whistle").GetComponent<AudioSource> ();
		sfx_Audience = GameObject.Find ("SFX_Audience").GetComponent<AudioSource> ();
		sfx_BallKick = GameObject.Find ("SFX_Ball").GetComponent<AudioSource> ();

		//audio settings
		music = gameObject.GetComponent ("AudioSource") as AudioSource;	//we referenced the AudioComponent in the inspector already, but we get a reference to it here, so we can check and change details about it as the game is played
		music.time = 3.75f;
		
		//get the localised strings for use in the game
		Localisation.Awake ();

		//set up the data for the mini number graphics at the top of the screen
		digits = new int[4];

		//set up the texture offsets for the digits, so they can display digits 0-9 later
		number = new Vector2[10];
		//position 1, offset 1 & 2
		number[0] = new Vector2(0f, 0.5f);

		//position 2, offset 3 & 4
		number[1] = new Vector2(0.125f, 0.5f);

		//position 3, offset 5 & 6
		number[2] = new Vector2(0.25f, 0.5f);

		//position 4, offset 7 & 8
		number[3] = new Vector2(0.375f, 0.5f);

		//position 5, offset 9 & 10
		number[4] = new Vector2(0.5f, 0.5f);

		//position 6, offset 11 & 12
		number[5] = new Vector2(0.625f, 0.5f);

		//position 7, offset 13 & 14
		number[6] = new Vector2(0.75f, 0.5f);

		//position 8, offset 15 & 16
		number[7] = new Vector2(0.875f, 0.5f);

		//position 9, offset 17 & 18
		number[8] = new Vector2(0, 0);

		//position 10, offset 19 & 20
		number[9] = new Vector2(0.125f, 0f);

		//the null number offset
		nullNumber = new Vector2(0.75f, 0f);

		// Integer division: 640 wide gives 21.
		int border = Screen.width / 30;

		//sizing and positioning
		float enlarge, stretch, xPos, yPos;
		enlarge = Screen.width * 0.9f;
		stretch = enlarge / 8f;
		gui_TouchToBegin.transform.localScale = new Vector3 (enlarge, stretch, 1f);
		xPos = gui_TouchToBegin.transform.localPosition.x;
		yPos = gui_TouchToBegin.transform.localPosition.y;
		gui_TouchToBegin.transform.localPosition = new Vector3(xPos, yPos, gui_TouchToBegin.transform.localPosition.z);

		//touch to begin
		gui_TouchToBegin.renderer.material.SetTexture("_MainTex", Localisation.touchToBegin);
		gui_TouchToBegin.renderer.enabled = true;
		
		//gui high score "Record:" display
		float size = gui_TouchToBegin.transform.localScale.y * 0.75f;
		gui_Record.transform.localScale = new Vector3(size * 4, size, 1f);
		Vector3 recordPosition = new Vector3(Screen.width / -2 + gui_Record.transform.localScale.x / 2f, Screen.height / 2 - size / 2, gui_Record.transform.localPosition.z);
		gui_Record.transform.localPosition = recordPosition;
		gui_Record.renderer.material.SetTexture("_MainTex", Localisation.gui_Record);

		//gui score and scoreBG
		scoreBG.transform.localScale = new Vector3(Screen.width / 7.5f, Screen.width / 7.5f, 1f);
		scoreBG.transform.localPosition = new Vector3(Screen.width / -2 + scoreBG.transform.localScale.x / 1.5f, recordPosition.y - scoreBG.transform.localScale.y, scoreBG.transform.localPosition.z);
		scoreBG.renderer.enabled = false;
		scoreText.fontSize = Screen.width;
		scoreText.transform.position = new Vector3(scoreBG.transform.localPosition.x + scoreBG.transform.localScale.x / 2f, scoreBG.transform.localPosition.y, scoreText.transform.position.z);
		scoreText.text = "0";
		scoreText.renderer.enabled = false;

		//pause
		size *= 1.35f;
		btn_Pause.transform.localScale = new Vector3(size, size, 1f);
		Vector3 pausePosition = new Vector3(Screen.width / 2 - btn_Pause.transform.localScale.x / 2 - border, Screen.height / 2 - btn_Pause.transform.localScale.y / 2 - border, btn_Pause.transform.localPosition.z);
		btn_Pause.transform.localPosition = pausePosition;
		
		float mainMargin = Screen.height / 2 - size * 3;
		btn_Resume.transform.localScale = new Vector3(size * 8f, size, 1f);
		btn_Resume.transform.localPosition = new Vector3(0f, mainMargin, btn_Resume.transform.localPosition.z);
		btn_Resume.renderer.material.color = new Color(1f, 1f, 1f, 0f);
		btn_Resume.renderer.material.SetTexture("_MainTex", Localisation.pauseMenu);
		btn_Resume.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
		btn_Exit.transform.localScale = new Vector3(size * 8f, size, 1f);
		btn_Exit.transform.localPosition = new Vector3(0f, mainMargin - size * 1.5f, btn_Exit.transform.localPosition.z);
		btn_Exit.renderer.material.color = new Color(1f, 1f, 1f, 0f);
		btn_Exit.renderer.material.SetTexture("_MainTex", Localisation.pauseMenu);
		btn_Exit.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
		btn_Resume.collider.enabled = false;
		btn_Exit.collider.enabled = false;
	
		// The parent sits at the top-left corner, and pauseBG is offset half a screen from it so
		// it covers the screen at 0°. At 90° it is swung out around that corner.
		pauseBG_Parent.transform.position = new Vector3(Screen.width / -2, Screen.height / 2, pauseBG_Parent.transform.position.z);
		pauseBG.transform.localPosition = new Vector3(Screen.width / 2, Screen.height / -2, pauseBG.transform.localPosition.z);
		pauseRotation = 90f;
		pauseBG_Parent.transform.rotation = Quaternion.Euler(0f, 0f, pauseRotation);

		//social_showPosition, social_hidePosition
		enlarge = Screen.width * 0.9f;
		social_ShowPosition = Screen.height / -2;
		// The hidden position is 2/3 of enlarge below the shown one, so on 640 wide it is 384
		// pixels lower.
		social_HidePosition = social_ShowPosition - (enlarge / 1.5f);
		social.transform.position = new Vector3 (0f, social_HidePosition, social.transform.position.z);

		//setup post to facebook and leaderboard buttons
		share_Facebook.transform.localScale = new Vector3 (enlarge, enlarge/8, 1f);
		share_Facebook.transform.localPosition = new Vector3 (0f, enlarge / 2f, share_Facebook.transform.localPosition.z);
		share_Facebook.renderer.material.SetTexture ("_MainTex", Localisation.share);
		share_Facebook.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0f, 0f));

		share_Leaderboard.transform.localScale = new Vector3(enlarge, enlarge/8, 1f);
		share_Leaderboard.transform.localPosition = new Vector3(0f, share_Facebook.transform.localPosition.y - (enlarge/6), share_Leaderboard.transform.localPosition.z);
		share_Leaderboard.renderer.material.SetTexture ("_MainTex", Localisation.share);
		share_Leaderboard.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0f, 0.5f));

		//loading screen
		enlarge = Screen.width * 0.75f;
		stretch = enlarge / 8f;
		loading.transform.localScale = new Vector3(enlarge, stretch, 1f);
		loading.transform.localPosition = new Vector3(MainMenu.loadingPos.x, MainMenu.loadingPos.y, 0.5f);
		loading.renderer.enabled = false;
		loading.renderer.material.SetTexture("_MainTex", Localisation.loading);

		//set some default values
		gameOvers = 0;
		// Must follow the digits allocation above, which UpdateScore depends on.
		PlayerController.UpdateScore (Statistics.highScore, digits_HighScore);
		gameOver = false;
		start = false;
		exiting = false;
		isPaused = false;
		isShowingSocial = false;
		showPauseInterface = false;
		
		//mute the ball until the player is ready
		Ball.ball.rigidbody.useGravity = false;
	}


	private void Update()
	{
		if (!isPaused) {
			//the background music is not paused
			//if the music track has finished playing, or is no longer playing, restart it after a prologued pause
			if (music.time >= music.clip.length || !music.isPlaying) {
				music.time = 4.15f; //the actual time is currently 3.75f, however, we wait 0.4 seconds (that's what 4.15 is (3.75 + 0.4)), music always plays a little early on the iPhone, so we give it an extra pause to make it more natural
				music.Play ();
			}

			// The ray uses Input.mousePosition for touches too, which relies on Unity mirroring
			// the first touch into the mouse position.
			if (Input.GetMouseButtonDown(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
				if (Physics.Raycast(CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition), out CameraGUI.hit, Mathf.Infinity)) {
					// Any press off a button hides the social panel. During a game over the
					// gameOver branch below sets it back on the next frame with no input.
					if (!CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						isShowingSocial = false;
					}

					if (CameraGUI.hit.transform.gameObject.layer == LayerMask.NameToLayer ("GUI") && CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						switch (CameraGUI.hit.transform.gameObject.name) {
						// Pressing the pause button does nothing; pausing happens on release.
						case "Btn_Pause":
							break;
						default:
							//do nothing
							break;
						}
					}
				}
			}
			else if (Input.GetMouseButtonUp(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended) {
				if (Physics.Raycast(CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition), out CameraGUI.hit, Mathf.Infinity)) {
					if (CameraGUI.hit.transform.gameObject.layer == LayerMask.NameToLayer ("GUI") && CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						switch (CameraGUI.hit.transform.gameObject.name) {
						case "Btn_Pause":
							//pause button was pressed
							Pause (true);
							break;
						default:
							//do nothing
							break;
						}
					}
				}
			}
			else if (Input.GetMouseButton(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Moved) {
				//when the player touches/clicks the screen, we want to move the character
				if (Physics.Raycast(CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition), out CameraGUI.hit, Mathf.Infinity)) {
					//check that we're hitting the game and not any buttons, if not, move the characters
					if (!CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						if (!start) {//only if the game hasn't started, do this block, this gets called again once the player has started
							//unmute the ball
							Ball.ball.rigidbody.useGravity = true;
							//hide the touch to begin title
							gui_TouchToBegin.renderer.enabled = false;
							//and set the start variable to true, so we know the game has begun, this is basically used as a game state starter
							gameOver = false;
							start = true;
						}

						//and move the character position, we move the 'foot' because it has a rigidbody attached that allows us to attract it to the ball for goals, so it moves everything with it
						foot.rigidbody.MovePosition (new Vector3(TouchController.hit.point.x, TouchController.hit.point.y, foot.transform.position.z));
					}
				}
			}
			else if (gameOver) {
				//when the ball falls outside the gameplay area, it's a game over, so we need to reset the score and display things like instructions again
				isShowingSocial = true;//if the game is over, show the social() method, so we can share scores on facebook and google play leaderboards
				
				// This branch runs only on frames with no press, release or drag, because it is
				// the last else.
				if(!gui_TouchToBegin.renderer.enabled){//display the "touch to begin" banner after a game over
					gui_TouchToBegin.renderer.enabled = true;
				}
			}
		}
		else {
			//the game is currently paused
			isShowingSocial = true;
			
			if (Input.GetMouseButtonDown(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
				if (Physics.Raycast(CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition), out CameraGUI.hit, Mathf.Infinity)) {
					if (CameraGUI.hit.transform.gameObject.layer == LayerMask.NameToLayer ("GUI") && CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						switch (CameraGUI.hit.transform.gameObject.name) {
						case "Btn_Resume":
							//paused button was pressed
							btn_Resume.renderer.material.color = Color.gray;
							break;
						case "Btn_Exit":
							//paused button was pressed
							btn_Exit.renderer.material.color = Color.gray;
							break;
						default:
							//do nothing
							break;
						}
					}
				}
			}
			else if (Input.GetMouseButtonUp(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended) {
				if (Physics.Raycast(CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition), out CameraGUI.hit, Mathf.Infinity)) {
					if (CameraGUI.hit.transform.gameObject.layer == LayerMask.NameToLayer ("GUI") && CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						switch (CameraGUI.hit.transform.gameObject.name) {
						case "Btn_Resume":
							//paused button was pressed
							Pause (false);
							// Pause(false) hides the banner, so it is shown again only when no
							// game is in progress.
							if (!start) {
								gui_TouchToBegin.renderer.enabled = true;
							}
							sfx_BallKick.PlayOneShot (ballKick [0]);
							break;
						case "Btn_Exit":
							//paused button was pressed
							sfx_Whistle.PlayOneShot (whistle [0]);
							// The coroutine is started by name, so the string must match the
							// method name exactly; a rename fails only at runtime.
							StartCoroutine ("LoadMenu");
							break;
						default:
							//do nothing
							break;
						}
					}
				}
				
				// Colours reset on every release, even off the button, so sliding off a pressed
				// button cancels it.
				btn_Resume.renderer.material.color = Color.white;
				btn_Exit.renderer.material.color = Color.white;
			}
		}

		// Time.timeScale is 0 while paused, so this animation has to step with a delta that still
		// advances then; it uses GameTime.deltaTime throughout.
		if (showPauseInterface) {
			ShowPauseInterface ();
		}
		
		// Runs every frame, paused or not, so the social panel can slide either way.
		ShowSocial();
	}


	public static void UpdateScore(int value, GameObject[] board)
	{
		//updates the score interface (paused, or GUI)
		int slotFromEnd = 1;
		bool isDigitBeginning = false;
		// The original x of each slot is recorded on the first call for a board array and reused
		// later, because later calls move the digits. The key is the array reference, so the same
		// array must be passed each time.
		bool isNewBoard = !slotXpos.ContainsKey (board);
		// digits must already be allocated; Awake creates it before the UpdateScore call there.
		// Board needs at least digits.Length (4) entries.
		float[] newXpos = isNewBoard ? new float[digits.Length] : (float[])slotXpos [board];
		slotXpos [board] = newXpos;
		
		//convert the number into it's individual digits
		digits = GetDigits (value);
		
		// Leading zeros show the nullNumber offset and the remaining digits are moved onto the
		// cached x slots, starting from the slot first held by board[3]. For 42, digits are
		// {2,4,0,0}: board[3] and board[2] get nullNumber, board[1] (4) moves to newXpos[3],
		// board[0] (2) moves to newXpos[2]. For 0 only board[0] shows a zero, at newXpos[3].
		for (int i = digits.Length - 1; i >= 0; i--) {
			if (isNewBoard)
				newXpos [i] = board [i].transform.localPosition.x;
			
			if (!isDigitBeginning) {
				if (digits [i] == 0) {
					if (i != 0) {
						board [i].renderer.material.SetTextureOffset ("_MainTex", nullNumber);
					} else {
						board [i].renderer.material.SetTextureOffset ("_MainTex", number [0]);
						board [i].transform.localPosition = new Vector3 (newXpos [(digits.Length - slotFromEnd)], board [i].transform.localPosition.y, board [i].transform.localPosition.z);
					}
				} else {
					board [i].renderer.material.SetTextureOffset ("_MainTex", number [digits [i]]);
					board [i].transform.localPosition = new Vector3 (newXpos [(digits.Length - slotFromEnd)], board [i].transform.localPosition.y, board [i].transform.localPosition.z);
					slotFromEnd += 1;
					isDigitBeginning = true;
				}
			} else {
				board [i].renderer.material.SetTextureOffset ("_MainTex", number [digits [i]]);
				board [i].transform.localPosition = new Vector3 (newXpos [(digits.Length - slotFromEnd)], board [i].transform.localPosition.y, board [i].transform.localPosition.z);
				slotFromEnd += 1;
			}
		}
	}


	/// <summary>
	/// Writes into the shared static digits array and returns that same array, index 0 being the
	/// ones digit. Only four digits are kept: 1234 gives {4,3,2,1}.
	/// </summary>
	private static int[] GetDigits(int number)
	{
		digits [3] = number / 1000 % 10;
		digits [2] = number / 100 % 10;
		digits [1] = number % 100 / 10;
		digits [0] = number % 10;
		
		return digits;
	}


	/// <summary>
	/// Score is read for the high score and achievements before it is reset, so this order must
	/// stay.
	/// </summary>
	public static void GameOver()
	{//this method is called when the ball falls out of game bounds
		//stop the game
		gameOver = true;
		start = false;
		//hide the ball, until the player is ready
		Ball.ball.rigidbody.useGravity = false;
		
		//check if we have a a highScore
		if (score > Statistics.highScore) {
			//and update the highest score
			Statistics.highScore = score;
			//if so, update the gui score
			UpdateScore (Statistics.highScore, Instance.digits_HighScore);
		}
		
		//increase the play series, which is reset on each play session
		gameOvers ++;
		Statistics.gameOvers ++;
		
		//hide the score
		Instance.scoreBG.renderer.enabled = false;
		Instance.scoreText.renderer.enabled = false;
		
		//check if any of the games achievements have been successfully achieved
		Achievements.Increment ("YOUR_ACHIEVEMENT_ID_1", score);
		if (score >= 100)		Achievements.Unlock ("YOUR_ACHIEVEMENT_ID_2");
		if (score == 1)			Achievements.Unlock ("YOUR_ACHIEVEMENT_ID_3");
		// gameOvers counts this session only (Awake resets it), so each check fires once per
		// session. Statistics.gameOvers is the persistent count.
		if (gameOvers == 10)	Achievements.Unlock ("YOUR_ACHIEVEMENT_ID_4");
		if (gameOvers == 30)	Achievements.Unlock ("YOUR_ACHIEVEMENT_ID_5");
		Achievements.Increment ("YOUR_ACHIEVEMENT_ID_6", 1);
		Achievements.Increment ("YOUR_ACHIEVEMENT_ID_7", 1);
		
		score = 0;
		
		//play the crowd negative sound and whistle
		sfx_Whistle.PlayOneShot (whistle [Random.Range(0, whistle.Length)]);
		sfx_Audience.PlayOneShot (crowdSad);
		
		//reset the ball to the in position
		Ball.ball.transform.position = new Vector3(0f, 30f, Ball.ball.transform.position.z);
		Ball.ball.rigidbody.velocity = Vector3.zero;
		// The int overload of Random.Range excludes the max, giving 1 to 359.
		Ball.ball.rigidbody.AddTorque (Random.Range(1, 360), Random.Range(1, 360), Random.Range(1, 360));
		
		// Saved after the high score update so the new record persists.
		GameController.Save ();
	}


	private void Pause(bool toPause)
	{
		isPaused = toPause;
		
		//adjust camera mask
		CameraGUI.mask.renderer.enabled = isPaused;
		CameraGUI.mask.collider.enabled = isPaused;
		
		//toggle pause buttons
		btn_Pause.renderer.enabled = !isPaused;
		btn_Pause.collider.enabled = !isPaused;
		btn_Resume.collider.enabled = isPaused;
		btn_Exit.collider.enabled = isPaused;
		
		if (gui_TouchToBegin.renderer.enabled) {
			//hide the game instructions, if they're shown
			gui_TouchToBegin.renderer.enabled = false;
		}
		
		// After a game over the panel stays as it is; otherwise it follows the pause state.
		if (!gameOver) {
			isShowingSocial = isPaused;
		}
		
		if (isPaused) {
			//pause the music
			Time.timeScale = 0f;
			music.Pause ();
		} else {
			//resume the music
			Time.timeScale = 1f;
			music.Play ();
		}
		showPauseInterface = true;
	}


	private void ShowPauseInterface()
	{
		//rotate the PauseBG object and the quit/resume buttons
		if (isPaused) {
			// rotation.z is the quaternion component, not degrees. For a z-only turn it equals
			// sin(angle/2), so 90° gives about 0.707 and the sign flips as the angle passes 0,
			// which is what the < 0 test catches.
			if (pauseBG_Parent.transform.rotation.z > 0) {
				// At 120 degrees per second, 90° to 0° takes 0.75 seconds.
				pauseRotation -= GameTime.deltaTime * 120;
				pauseBG_Parent.transform.rotation = Quaternion.Euler(0f, 0f, pauseRotation);
				
				if (pauseBG_Parent.transform.rotation.z < 0) {
					pauseRotation = 0;
					pauseBG_Parent.transform.rotation = Quaternion.Euler(0f, 0f, pauseRotation);
				}
			} else if (pauseBG_Parent.transform.rotation.z != 0) {
				pauseRotation = 0;
				pauseBG_Parent.transform.rotation = Quaternion.Euler(0f, 0f, pauseRotation);
			}
			
			//adjust the mask
			if (CameraGUI.mask.renderer.material.color.a < 0.5f) {
				CameraGUI.mask.renderer.material.color += new Color(0f, 0f, 0f, GameTime.deltaTime);
			} else {
				// Snapping also forces the colour back to white at half alpha.
				CameraGUI.mask.renderer.material.color = new Color(1f, 1f, 1f, 0.5f);
			}
			
			//adjust the resume button
			if (btn_Resume.renderer.material.color.a < 1f) {
				btn_Resume.renderer.material.color += new Color(0f, 0f, 0f, GameTime.deltaTime * 2);
			} else {
				btn_Resume.renderer.material.color = new Color(1f, 1f, 1f, 1f);
			}
			
			//adjust the exit button transparency
			if (btn_Exit.renderer.material.color.a < 1) {
				btn_Exit.renderer.material.color += new Color(0f, 0f, 0f, GameTime.deltaTime * 2);
			} else {
				btn_Exit.renderer.material.color = new Color(1f, 1f, 1f, 1f);
			}
			
			//check if we're done
			if (pauseBG_Parent.transform.rotation.z == 0) {
				if (CameraGUI.mask.renderer.material.color.a == 0.5f) {
					if (btn_Resume.renderer.material.color.a == 1) {
						if (btn_Exit.renderer.material.color.a == 1) {
							showPauseInterface = false;
						}
					}
				}
			}
		} else {
			//rotate the PauseBG object and the quit/resume buttons
			if (pauseRotation < 90f) {
				// Closing runs at 240 degrees per second, so 0° to 90° takes 0.375 seconds. The
				// fades below run at 3 per second, about 0.33 seconds.
				pauseRotation += GameTime.deltaTime * 240;
				pauseBG_Parent.transform.rotation = Quaternion.Euler(0f, 0f, pauseRotation);
				
				if (pauseRotation > 90f) {
					pauseRotation = 90f;
					pauseBG_Parent.transform.rotation = Quaternion.Euler(0f, 0f, pauseRotation);
				}
			} else if (pauseRotation != 90f) {
				pauseRotation = 90f;
				pauseBG_Parent.transform.rotation = Quaternion.Euler(0f, 0f, pauseRotation);
			}
			
			//adjust the mask
			if (CameraGUI.mask.renderer.material.color.a > 0f) {
				CameraGUI.mask.renderer.material.color -= new Color(0f, 0f, 0f, GameTime.deltaTime);
			} else {
				CameraGUI.mask.renderer.material.color = new Color(1f, 1f, 1f, 0);
			}
			
			//adjust the resume button
			if (btn_Resume.renderer.material.color.a > 0f) {
				btn_Resume.renderer.material.color -= new Color(0f, 0f, 0f, GameTime.deltaTime * 3);
			} else {
				btn_Resume.renderer.material.color = new Color(1f, 1f, 1f, 0f);
			}
			
			//adjust the exit button transparency
			if (btn_Exit.renderer.material.color.a > 0) {
				btn_Exit.renderer.material.color -= new Color(0f, 0f, 0f, GameTime.deltaTime * 3);
			} else {
				btn_Exit.renderer.material.color = new Color(1f, 1f, 1f, 0f);
			}
			
			//check if we're done
			if (pauseRotation == 90f) {
				if (CameraGUI.mask.renderer.material.color.a == 0f) {
					if (btn_Resume.renderer.material.color.a == 0f) {
						if (btn_Exit.renderer.material.color.a == 0f) {
							showPauseInterface = false;
						}
					}
				}
			}
		}
	}


	private void ShowSocial()
	{//displays the social buttons, facebook and the leaderboard
		if (isShowingSocial) {
			// The panel only slides up once a high score exists, but its buttons below still
			// respond to input.
			if (Statistics.highScore > 0) {
				//slide up the leaderboard panel
				if (gameOver || isPaused) {
					if (social.transform.position.y < social_ShowPosition) {
						//move the leaderboard panel by half a screen per second
						social.transform.position += new Vector3(0f, Screen.height * (GameTime.deltaTime / 2), 0f);
						
						if (social.transform.position.y > social_ShowPosition) {
							//fix any panel height errors
							social.transform.position = new Vector3(social.transform.position.x, social_ShowPosition, social.transform.position.z);
						}
					}
				}
			}

			if (Input.GetMouseButtonDown(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
				if (Physics.Raycast(CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition), out CameraGUI.hit, Mathf.Infinity)) {
					if (CameraGUI.hit.transform.gameObject.layer == LayerMask.NameToLayer ("GUI") && CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						switch (CameraGUI.hit.transform.gameObject.name) {
						case "PostTo_Facebook":
							share_Facebook.renderer.material.color = Color.gray;
							break;
						case "PostTo_Leaderboard":
							share_Leaderboard.renderer.material.color = Color.gray;
							break;
						default:
							//do nothing
							break;
						}
					}
				}
			}
			else if (Input.GetMouseButtonUp(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended) {
				if (Physics.Raycast(CameraGUI.guiCamera.ScreenPointToRay(Input.mousePosition), out CameraGUI.hit, Mathf.Infinity)) {
					if (CameraGUI.hit.transform.gameObject.layer == LayerMask.NameToLayer ("GUI") && CameraGUI.hit.transform.gameObject.CompareTag ("Button")) {
						switch (CameraGUI.hit.transform.gameObject.name) {
						case "PostTo_Facebook":
							//user is posting their score onto their own personal time line, they have to login first, so let's see if they are
							if (FB.IsLoggedIn) {
								//they are logged in, so let them post!
								SocialNetworks.FacebookFeed(Statistics.highScore);
							} else {
								SocialNetworks.FacebookLogin();
							}

							sfx_BallKick.PlayOneShot (ballKick [0]);
							break;
						case "PostTo_Leaderboard":
							//user is posting their score on the leaderboard, lets make sure they're signed in
							if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
								// The callback runs later; the score reported is the high score at
								// the moment of the tap.
								GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(Statistics.highScore, "YOUR_LEADERBOARD_ID", (bool success) =>{
									if (success) {
										//if the score was posted successfully, inform the user and award the achievement for sharing a score
										Achievements.Unlock ("YOUR_ACHIEVEMENT_ID_8");
										Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_ScorePosted);
										Toast.show = true;
									}
									else {
										Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_FailedToConnect);
										Toast.show = true;
									}
								});
							}
							else {
								//not signed in, so do so, and then attempt to post their score
								GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
									if (success) {
										//sign in successful, so now post their score
										GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(Statistics.highScore, "YOUR_LEADERBOARD_ID", (bool posted) =>{
											if (posted) {
												//if the score was posted successfully, inform the user and award the achievement for sharing a score
												Achievements.Unlock ("YOUR_ACHIEVEMENT_ID_8");
												Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_ScorePosted);
												Toast.show = true;
											}
											else {
												Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_FailedToConnect);
												Toast.show = true;
											}
										});
									}
									else {
										//failed to authenticate, so inform the user
										Toast.toast.renderer.material.SetTexture("_MainTex", Localisation.toast_SignInFailed);
										Toast.show = true;
									}
								});
							}

							sfx_BallKick.PlayOneShot (ballKick [0]);
							break;
						default:
							//do nothing
							break;
						}
					}
				}

				share_Facebook.renderer.material.color = Color.white;
				share_Leaderboard.renderer.material.color = Color.white;
			}
		} else {
			//slide down the leaderboard panel
			if (social.transform.position.y > social_HidePosition) {
				//move the leaderboard panel by two screens per second
				social.transform.position -= new Vector3(0f, Screen.height * (GameTime.deltaTime * 2), 0f);
				
				if (social.transform.position.y < social_HidePosition) {
					//fix any panel height errors
					social.transform.position = new Vector3(social.transform.position.x, social_HidePosition, social.transform.position.z);
				}
			}
		}
	}


	private IEnumerator LoadMenu()
	{
		// WaitForSeconds runs on scaled time, so with timeScale left at 0 from pausing the loop
		// below would never finish.
		Time.timeScale = 1f;
		
		//quickly head back into the menu
		Ball.ball.rigidbody.velocity = new Vector3(0f, 0f, 0f);//stop the ball
		Ball.ball.rigidbody.freezeRotation = true;
		Ball.ball.rigidbody.useGravity = false;//turn off gravity for the ball
		
		exiting = true;
		
		loading.renderer.enabled = true;
		share_Facebook.renderer.enabled = false;
		share_Facebook.collider.enabled = false;
		share_Leaderboard.renderer.enabled = false;
		share_Leaderboard.collider.enabled = false;
		
		//hide the pause interface
		btn_Resume.transform.position += new Vector3(0f, 0f, 10f);
		btn_Exit.transform.position += new Vector3(0f, 0f, 10f);
		pauseBG.transform.position += new Vector3(0f, 0f, 10f);
		
		//hide GUI
		gui_Record.transform.position += new Vector3(0f, 0f, 10f);
		gui_TouchToBegin.transform.position += new Vector3(0f, 0f, 10f);

		float alpha = 0;

		// About 100 steps of 0.01, each waiting at least 0.01 seconds, so the fade takes at least
		// a second. The music volume drops by the same step and reaches 0 around the end.
		while (alpha <= 1) {
			Color newColour = new Color(1f, 1f, 1f, alpha);
			CameraGUI.mask.renderer.material.color = newColour;

			music.volume -= 0.01f;
			
			yield return new WaitForSeconds(0.01f);
			alpha += 0.01f;
		}

		// Saved before the scene change so progress from this scene is written.
		GameController.Save ();

		Application.LoadLevel ("MainMenu");
	}
}

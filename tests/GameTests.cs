/*
 * Drives the game through scripted player input, one test per behaviour, and checks the scene
 * objects, the static state of the scripts, the saved settings file and the console text the stubs
 * print. Player.Main starts a run from a script of words such as "tap" with an object name, "hold"
 * with x, y and a count, "run" with a count, "key", "offline" or "android". Player.Play continues
 * that run with more words. The constructor resets the shared statics and gives every test its own
 * settings file, and Dispose deletes that file.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// the scripts keep static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player on the MainMenu scene, with its saved settings in a temporary file.
public class GameTests : IDisposable
{
	private StringWriter console = new StringWriter();
	/// <summary>
	/// Taps Play, waits 110 runs for Gameplay, and holds at (240, 300) for 170 runs, which
	/// AKickScores shows scores one kick. It then moves the touch to (400, 300) for one run,
	/// releases, and runs 450 more so the ball falls out.
	/// </summary>
	private static string[] kickThenMiss = { "tap", "Btn_Play", "run", "110", "hold", "240", "300", "170", "hold", "400", "300", "1", "release", "run", "450" };

	public GameTests()
	{
		// A new GUID per test keeps one test's saved high score or language out of the next.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
		// Every flag starts online, logged out and with no mouse button held. Tests that want
		// failures set offline through the script.
		FB.IsLoggedIn = FB.offline = PlayGamesPlatform.offline = Input.mouseHeld = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Time.timeScale = 1;
		PlayerController.score = 0;
		// Console output is captured so asserts can search what the stubs and scripts print.
		Console.SetOut(console);
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	private static GameObject Find(string name) { return GameObject.Find(name); }
	private static string Texture(string name) { return Find(name).renderer.material.mainTexture.name; }
	/// <summary>
	/// The file is read as plain text, so asserts look for "key=value" pieces.
	/// </summary>
	private static string Saved() { return File.ReadAllText(PlayerPrefs.path); }

	[Fact]
	public void OptionsSlidesTheOptionsInAndBackSlidesThemOut()
	{
		Player.Main(new[] { "tap", "Btn_Options", "run", "60" });
		// The menu screens slide left by one whole screen width while the options panel arrives at
		// x 0.
		Assert.Equal(-Screen.width, Find("Screens").transform.position.x);
		Assert.Equal(0, Find("OptionsMenu").transform.position.x);
		Player.Play("tap", "Btn_Back", "run", "60");
		Assert.Equal(0, Find("Screens").transform.position.x);
	}

	[Fact]
	public void OnAndroidMenuAndEscapeKeysSlideTheScreens()
	{
		Player.Main(new[] { "key", "Menu", "run", "60" });
		// The constructor sets the platform to LinuxPlayer, so Menu does nothing until the
		// "android" word switches the platform.
		Assert.Equal(0, Find("Screens").transform.position.x);
		Player.Play("android", "key", "Menu", "run", "60");
		Assert.Equal(-Screen.width, Find("Screens").transform.position.x);
		Player.Play("key", "Escape", "run", "60");
		Assert.Equal(0, Find("Screens").transform.position.x);
	}

	[Fact]
	public void PlayFadesOutAndLoadsGameplay()
	{
		Player.Main(new[] { "tap", "Btn_Play", "run", "48" });
		Assert.True(Find("Loading").renderer.enabled);
		// After 48 runs the fade is partway, with mask alpha between 0.4 and 0.6, and the level
		// has not changed. Another 60 runs finish the load.
		Assert.InRange(CameraGUI.mask.renderer.material.color.a, 0.4f, 0.6f);
		Assert.Equal("MainMenu", Engine.level);
		Player.Play("run", "60");
		Assert.Equal("Gameplay", Engine.level);
	}

	[Fact]
	public void SoundToggleMutesAndIsSaved()
	{
		Player.Main(new[] { "tap", "Btn_Options", "run", "60", "tap", "SoundToggle" });
		Assert.False(OptionsMenu.sound);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(new Vector2(0.5f, 0.875f), Find("SoundToggle").renderer.material.mainTextureOffset);
		Assert.Contains("sound=0", Saved());
		// A second Player.Main starts over from MainMenu. One tap on the toggle turns the sound
		// back on, and the volume returns to 1.
		Player.Main(new[] { "tap", "SoundToggle" });
		Assert.True(OptionsMenu.sound);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void LanguageFlagSwitchesTheTexturesAtOnceAndIsSaved()
	{
		Player.Main(new[] { "tap", "Btn_Options", "run", "60", "tap", "LanguageFlag" });
		// One tap moves the language one step, from english to portuguese.
		Assert.Equal(Localisation.Language.portuguese, Localisation.language);
		Assert.Equal(new Vector2(0, 0.75f), Find("LanguageFlag").renderer.material.mainTextureOffset);
		Assert.Equal("Localisation/portuguese/MainMenu", Texture("Btn_Play"));
		Assert.Equal("Localisation/portuguese/MainMenu", Texture("Btn_Leaderboard"));
		Assert.Equal(new Vector2(0, 0.75f), Find("Btn_Play").renderer.material.mainTextureOffset);
		Assert.Equal("Localisation/portuguese/OptionsMenu", Texture("SoundToggle"));
		Assert.Equal("Localisation/portuguese/Loading", Texture("Loading"));
		Assert.Contains("language=1", Saved());
		// An empty script starts the player again. Btn_Options was not checked before, so its
		// Portuguese texture shows the language still applies after the restart.
		Player.Main(new string[0]);
		Assert.Equal("Localisation/portuguese/MainMenu", Texture("Btn_Options"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearch()
	{
		Player.Main(new[] { "tap", "Btn_Options", "run", "60", "tap", "_MoreGames" });
		Assert.Contains("open URL market://search?q=pub:Sample+Publisher", console.ToString());
	}

	[Fact]
	public void AchievementsAndLeaderboardSignInThenShowTheirUI()
	{
		Player.Main(new[] { "tap", "Btn_Achievements", "tap", "Btn_Leaderboard" });
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Contains("Google Play achievements:", console.ToString());
		Assert.Contains("Google Play leaderboard YOUR_LEADERBOARD_ID", console.ToString());
		// Online sign-in succeeds, so no toast appears.
		Assert.False(Toast.toast.renderer.enabled);
	}

	[Theory]
	[InlineData("Btn_Achievements")]
	[InlineData("Btn_Leaderboard")]
	[InlineData("SignIn_GooglePlay")]
	public void OfflineGooglePlayButtonsShowTheSignInFailedToastForTwoSeconds(string button)
	{
		// "offline" comes before the tap, so the stub's Authenticate fails. The achievements list
		// is never printed, and the toast is up after one run.
		Player.Main(new[] { "offline", "tap", button, "run", "1" });
		Assert.True(Toast.toast.renderer.enabled);
		Assert.Equal("Localisation/english/Toast_SignInFailed", Texture("Toast"));
		Assert.DoesNotContain("Google Play achievements:", console.ToString());
		// 125 more runs cover the toast's two seconds, and both its renderer and Toast.show are
		// off.
		Player.Play("run", "125");
		Assert.False(Toast.toast.renderer.enabled);
		Assert.False(Toast.show);
	}

	[Theory]
	[InlineData("online", "Login was successful!")]
	[InlineData("offline", "ERROR: Facebook: no connection")]
	public void FacebookLoginReachesTheLoginCallback(string network, string printed)
	{
		// The network word picks FB.offline, and the printed line carries the stub's Error text
		// after "ERROR: ".
		Player.Main(new[] { network, "tap", "SignIn_Facebook" });
		Assert.Contains(printed, console.ToString());
	}

	[Fact]
	public void TheSavedHighScoreIsDrawnInTheDigits()
	{
		PlayerPrefs.SetInt("highScore", 42);
		PlayerPrefs.Save();
		Player.Main(new[] { "tap", "Btn_Play", "run", "110" });
		// For 42, Digit_0 shows the 2 and Digit_1 shows the 4, so the digits run from the ones
		// place upward.
		Assert.Equal(PlayerController.number[2], Find("Digit_0").renderer.material.mainTextureOffset);
		Assert.Equal(PlayerController.number[4], Find("Digit_1").renderer.material.mainTextureOffset);
		Assert.Equal(new Vector2(0.75f, 0), Find("Digit_2").renderer.material.mainTextureOffset);
	}

	[Fact]
	public void ANewLongerHighScoreIsDrawnInTheDigitsOwnSlots()
	{
		PlayerPrefs.SetInt("highScore", 12);
		PlayerPrefs.Save();
		Player.Main(new[] { "tap", "Btn_Play", "run", "110", "hold", "240", "300", "170" });
		// The one kick sets score to 1, which is overwritten with 123 before the miss. The game
		// then ends with a three-digit score above the saved 12.
		PlayerController.score = 123;
		Player.Play("hold", "400", "300", "1", "release", "run", "450");
		// The three digit slots sit 30 apart: 20, then -10, then -40.
		Assert.Equal(new[] { 20f, -10f, -40f }, new[] { Find("Digit_0").transform.localPosition.x, Find("Digit_1").transform.localPosition.x, Find("Digit_2").transform.localPosition.x });
	}

	[Fact]
	public void ATouchDropsTheBallAndTheFootFollowsIt()
	{
		Player.Main(new[] { "tap", "Btn_Play", "run", "110", "hold", "400", "300", "10" });
		Assert.True(PlayerController.start);
		Assert.False(Find("GUI_TouchToBegin").renderer.enabled);
		Assert.InRange(Ball.ball.transform.position.y, 0, 29.9f);
		// A hold at (400, 300) for 10 runs starts the game, and the ball has dropped below its
		// start height of 30.
		Assert.Equal(new Vector3(16, -10, 50), Find("Foot").transform.position);
		Player.Play("hold", "200", "500", "1");
		// Moving the touch by (-200, +200) pixels moves the foot by (-20, +20), that is 1 world
		// unit for every 10 pixels here.
		Assert.Equal(new Vector3(-4, 10, 50), Find("Foot").transform.position);
	}

	[Fact]
	public void AKickScores()
	{
		Player.Main(new[] { "tap", "Btn_Play", "run", "110", "hold", "240", "300", "170" });
		Assert.Equal(1, PlayerController.score);
		Assert.Equal("1", PlayerController.Instance.scoreText.text);
		Assert.True(Find("ScoreText").renderer.enabled && Find("ScoreBG").renderer.enabled);
		Assert.Contains("sound [Audio]/Ball_0", console.ToString());
		// The kick leaves the ball moving upward.
		Assert.True(Ball.ball.rigidbody.velocity.y > 0);
	}

	[Fact]
	public void TheBallFallingOutEndsTheGame()
	{
		Player.Main(kickThenMiss);
		Assert.True(PlayerController.gameOver);
		Assert.False(PlayerController.start);
		// Game over resets the score to 0 after storing the 1 as the high score.
		Assert.Equal(0, PlayerController.score);
		Assert.Equal(1, Statistics.highScore);
		Assert.Equal(1, Statistics.gameOvers);
		Assert.False(Find("ScoreBG").renderer.enabled);
		// The ball is back at its start height of 30.
		Assert.Equal(30, Ball.ball.transform.position.y);
		Assert.Equal(1, PlayGamesPlatform.Instance.steps["YOUR_ACHIEVEMENT_ID_1"]);
		// The stub's ReportProgress unlocks only at progress 100 or more, so achievement 3
		// received full progress.
		Assert.Contains("YOUR_ACHIEVEMENT_ID_3", PlayGamesPlatform.Instance.unlocked);
		Assert.Equal(PlayerController.number[1], Find("Digit_0").renderer.material.mainTextureOffset);
		Assert.Contains("highScore=1", Saved());
		Assert.Contains("gameOvers=1", Saved());
	}

	[Fact]
	public void PauseSwingsThePanelInAndStopsTimeResumeUndoesItExitGoesBackToTheMenu()
	{
		Player.Main(new[] { "tap", "Btn_Play", "run", "110", "tap", "Btn_Pause", "run", "60" });
		// Time stops, yet the panel has still swung fully in, at rotation z 0.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Find("PauseBG_Parent").transform.rotation.z);
		Assert.Equal(0.5f, CameraGUI.mask.renderer.material.color.a);
		Assert.Equal(1, Find("Btn_Resume").renderer.material.color.a);
		Player.Play("tap", "Btn_Resume", "run", "60");
		Assert.Equal(1, Time.timeScale);
		// Resuming swings the panel back out, so the rotation quaternion's z component goes above
		// 0.7.
		Assert.True(Find("PauseBG_Parent").transform.rotation.z > 0.7f);
		Assert.Equal(0, CameraGUI.mask.renderer.material.color.a);
		Player.Play("tap", "Btn_Pause", "run", "60", "tap", "Btn_Exit", "run", "110");
		Assert.Equal("MainMenu", Engine.level);
		// Exiting from pause restores the time scale as well as the menu.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PostToLeaderboardPostsTheHighScoreOrShowsTheFailedToast()
	{
		Player.Main(kickThenMiss);
		Player.Play("run", "60", "tap", "PostTo_Leaderboard");
		// The stub keeps the best score for each board, here the high score of 1.
		Assert.Equal(1, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_8", PlayGamesPlatform.Instance.unlocked);
		Assert.Equal("Localisation/english/Toast_ScorePosted", Texture("Toast"));
		// After the success toast times out, going offline makes the next post show the
		// failed-to-connect toast.
		Player.Play("run", "125", "offline", "tap", "PostTo_Leaderboard", "run", "1");
		Assert.True(Toast.toast.renderer.enabled);
		Assert.Equal("Localisation/english/Toast_FailedToConnect", Texture("Toast"));
	}

	[Fact]
	public void PostToFacebookLogsInThenPosts()
	{
		Player.Main(kickThenMiss);
		Player.Play("run", "60", "tap", "PostTo_Facebook");
		Assert.Contains("Login was successful!", console.ToString());
		// The first tap only logs in. The post needs a second tap.
		Assert.DoesNotContain("Facebook: posted", console.ToString());
		Player.Play("tap", "PostTo_Facebook");
		Assert.Contains("Facebook: posted \"I scored 1 in CYROVIA!\"", console.ToString());
	}
}

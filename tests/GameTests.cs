/*
 * Plays the game through Program.Run exactly as lines of standard input would, then checks the
 * captured console text together with objects, scores, prefs and engine statics. The constructor
 * redirects Console into a fresh StringWriter before booting, so Count sees every line from the
 * splash's first frame on. Engine.Boot clears objects, routines, touches and PlayerPrefs, but not
 * statics of the game scripts such as ScoreMangerScript.scoreRed or DragTransform2.Touch_enabled.
 * Time moves only by frames of 0.02 s, so "wait t" steps t / 0.02 frames and most other commands
 * one frame, and positions are compared to three decimal places.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh from the splash screen, as the example does, and reads what it prints.
// Screen pixel (x, y) is the world point ((x - 360) / 100, y / 100 - 7).
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Scenes.Boot();
	}

	static void Run(params string[] commands)
	{
		foreach (var command in commands) Program.Run(command);
	}

	// From the splash screen through the given buttons into the next screen.
	static void Play(params string[] buttons)
	{
		// Seven seconds is 350 frames, past the splash's switch between 6.9 and 7.1 s; each click
		// runs one frame, at whose end a LoadLevel takes effect, and the two frames after that run
		// the new scene's Start and Update.
		Run("wait 7");
		foreach (var button in buttons) Run("click " + button);
		Run("wait 0.04");
	}

	/// <summary>
	/// GameObject.Find only sees active objects, so Assert.Null here means hidden or gone.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name);

	static void Near(float x, float y, Vector3 position)
	{
		Assert.Equal(x, position.x, 3);
		Assert.Equal(y, position.y, 3);
	}

	/// <summary>
	/// Escaping makes brackets and dots in the text literal; all output since the constructor is
	/// searched.
	/// </summary>
	int Count(string text) => Regex.Matches(output.ToString(), Regex.Escape(text)).Count;

	/// <summary>
	/// One frame moves the puck vy * 0.02 before contacts are checked: Shoot(puck, 1, 4.6f, 10)
	/// ends at y 4.8, past the 4.75 at which a puck of radius 0.3 touches BackGoal.
	/// </summary>
	static void Shoot(GameObject puck, float x, float y, float vy)
	{
		puck.transform.position = new Vector3(x, y, 0);
		puck.rigidbody2D.velocity = new Vector2(0, vy);
		Run("wait 0.02");
	}

	[Fact]
	public void SplashKicksTheIntroPuckThenStartsMenuMusicAndOpensTheMenuAtSevenSeconds()
	{
		// A plain bounce off the intro wall reflects 3 into exactly -3, so a velocity below -3
		// needs more than the engine's reflection.
		Run("wait 2");
		Assert.True(Find("introPuck").rigidbody2D.velocity.x < -3);
		Run("wait 4.9");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Count("audio: menu"));
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Count("audio: menu"));
		Assert.Matches(new Regex("state OnBecomeActive.*state OnSplashLoad.*state OnMenu", RegexOptions.Singleline), output.ToString());
	}

	[Fact]
	public void MainMenuReportsItsPlacementOncePerEntryMoreAsksForAppsAndEscapeQuits()
	{
		Run("wait 8");
		Assert.Equal(1, Count("ad: onMainMenuG"));
		Run("click more");
		Assert.Contains("state more" + Environment.NewLine + "ad: showMoreAppsG", output.ToString());
		Assert.Equal(2, Count("ad: onMainMenuG"));
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OnePlayerAndTwoPlayersStoreTheirModeWithAClickAndOpenTheirScreen()
	{
		Play("p1");
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode", -1));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Count("audio: click"));
		// Booting again empties PlayerPrefs, so the GameMode checked below comes only from the p2
		// click.
		Scenes.Boot();
		Play("p2");
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Theory]
	[InlineData("easy", 0, 3f, 13f)]
	[InlineData("medium", 1, 5f, 17f)]
	[InlineData("hard", 2, 7f, 40f)]
	public void LevelStoresItsNumberReportsPlayingAndSetsTheAiSpeed(string level, int number, float speed, float puckSpeed)
	{
		Play("p1", level);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(number, PlayerPrefs.GetInt("AiLevel", -1));
		Assert.Equal(1, Count("ad: onPlayingG"));
		Assert.Equal(speed, AiLevelController.AiPlayerXvelocity);
		Assert.Equal(puckSpeed, AiLevelController.puckVelocity);
	}

	[Fact]
	public void EscapeInTheLevelChoiceGoesBackToTheMenu()
	{
		Play("p1");
		Run("key Escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OnePlayerTouchBelowMinusOneMovesTheRedPaddle()
	{
		Play("p1", "easy");
		// Pixel (300, 300) is world (-0.6, -4); pixel (400, 650) is world (0.4, -0.5), above -1,
		// so the paddle stays.
		Run("touch 0 300 300");
		Near(-0.6f, -4, Find("playerRed").transform.position);
		Run("touch 0 400 650");
		Near(-0.6f, -4, Find("playerRed").transform.position);
	}

	[Fact]
	public void TwoPlayerTouchesMoveEachPaddleInItsHalfAndOneFingerNeverBoth()
	{
		Play("p2");
		Transform red = Find("playerRed").transform, green = Find("playerGreen").transform;
		// Finger 0 at world (1, 4.5) drives green and finger 1 at (-1, -0.9) drives red; when
		// finger 0 then moves to (1, -0.8), in red's half, red stays where it was.
		Run("touch 0 460 1150");
		Near(1, 4.24f, green.position);
		Run("touch 1 260 610");
		Near(-1, -1.4f, red.position);
		Run("touch 0 460 620");
		Near(-1, -1.4f, red.position);
	}

	[Fact]
	public void TouchDragTransformMovesRedFromTheLowerHalfAndGreenFromTheUpperHalf()
	{
		var drag = new GameObject("touchDrag").AddComponent<TouchDragTransform>();
		drag.playerRed = new GameObject("red");
		drag.playerGreen = new GameObject("green");
		// (100, 200) then (110, 210) are world (-2.6, -5) then (-2.5, -4.9), and red follows to
		// the second.
		Run("touch 0 100 200", "touch 0 110 210");
		Near(-2.5f, -4.9f, drag.playerRed.transform.position);
		Assert.Equal(0, drag.playerRed.transform.position.z);
		Near(0, 0, drag.playerGreen.transform.position);
		Run("lift 0", "touch 1 500 900", "touch 1 510 910");
		Near(1.5f, 2.1f, drag.playerGreen.transform.position);
		Assert.Equal(0, drag.playerGreen.transform.position.z);
		Near(-2.5f, -4.9f, drag.playerRed.transform.position);
	}

	[Fact]
	public void TestDragMovesItsObjectByTheFingersDeltaInTheLowerHalfOnly()
	{
		var dragged = new GameObject("testDrag");
		dragged.AddComponent<Test_Drag>();
		Run("touch 0 100 200", "touch 0 105 200");
		Near(1, 0, dragged.transform.position);
		Assert.Equal(0, dragged.transform.position.z);
		Run("touch 0 105 900");
		Near(1, 0, dragged.transform.position);
	}

	[Fact]
	public void MouseDragsTheRedPaddleAndTheReleaseStopsItInItsHalf()
	{
		Play("p2");
		var red = Find("playerRed");
		// Pixel (360, 164) is world (0, -5.36), red's start, so the press hits its collider; (460,
		// 300) is (1, -4), and (560, 800) is (2, 1), where red stops at y -0.2.
		Run("mouse 360 164", "press", "mouse 460 300");
		Near(1, -4, red.transform.position);
		Run("mouse 560 800", "release");
		Near(2, -0.2f, red.transform.position);
		Run("mouse 300 300");
		Near(2, -0.2f, red.transform.position);
	}

	[Fact]
	public void AiFollowsThePuckXInDefenceAndGoesForItInAttack()
	{
		Play("p1", "easy");
		GameObject puck = Find("puck"), green = Find("playerGreen");
		puck.transform.position = new Vector3(2, -3, 0);
		Run("wait 2");
		Assert.InRange(green.transform.position.x, 0.2f, 2f);
		puck.transform.position = new Vector3(-1, 1, 0);
		float before = Vector3.Distance(green.transform.position, puck.transform.position);
		Run("wait 0.1");
		Assert.True(Vector3.Distance(green.transform.position, puck.transform.position) < before / 2);
		var struck = green.transform.position;
		Run("wait 1");
		Near(struck.x, struck.y, green.transform.position);
	}

	[Fact]
	public void AiKeepsTheGreenPaddleInItsHalf()
	{
		Play("p1", "easy");
		Find("puck").transform.position = new Vector3(3, 0.5f, 0);
		for (int frame = 0; frame < 50; frame++)
		{
			Run("wait 0.02");
			var green = Find("playerGreen").transform.position;
			Assert.InRange(green.x, -2.74f, 2.74f);
			Assert.InRange(green.y, 1.36f, 5.29f);
		}
	}

	[Fact]
	public void PuckStartsCentredWithItsSoundAndStartAnimation()
	{
		Run("wait 7", "click p2", "wait 0.02");
		var puck = Find("puck");
		Near(0.03f, -0.74f, puck.transform.position);
		Assert.Equal(1, Count("audio: puck"));
		Assert.Equal(1, puck.GetComponent<Animator>().GetInteger("Start"));
		Run("wait 0.2");
		Assert.Equal(0, puck.GetComponent<Animator>().GetInteger("Start"));
	}

	[Fact]
	public void PaddleHitAddsFortyTimesThePaddleVelocity()
	{
		Play("p1", "easy");
		var puck = Find("puck");
		// Red (radius 0.5) at y -5.36 and the puck (radius 0.3) touch at a gap of 0.8, so at
		// -4.555 the puck is 0.005 clear; one pixel up moves red 0.01 in a 0.02 s frame, which is
		// 0.5 a second, and forty times that gives the expected 20.
		puck.transform.position = new Vector3(0, -4.555f, 0);
		Run("touch 0 360 164", "touch 0 360 165", "wait 0.02");
		Assert.Equal(0, puck.rigidbody2D.velocity.x, 3);
		Assert.Equal(20, puck.rigidbody2D.velocity.y, 1);
	}

	[Fact]
	public void PuckSpeedIsCappedOnEachAxisAndThePuckKeptOnTheTableOutsideTheGoalMouths()
	{
		Play("p2");
		var puck = Find("puck");
		puck.rigidbody2D.velocity = new Vector2(50, -45);
		Run("wait 0.02");
		Assert.Equal(30, puck.rigidbody2D.velocity.x);
		Assert.Equal(-30, puck.rigidbody2D.velocity.y);
		// Outside the mouth (|x| >= 1.73) the puck at y 5 is put back to 4.55; inside, at 4.7, it
		// is left alone, still short of the 4.75 where BackGoal is touched.
		Shoot(puck, 3.2f, 5, 0);
		Near(3.2f, 4.55f, puck.transform.position);
		Shoot(puck, 1, 4.7f, 0);
		Near(1, 4.7f, puck.transform.position);
	}

	[Fact]
	public void GoalsScoreForTheirSideResetThePaddlesAndReturnThePuckThenTouch()
	{
		Play("p2");
		var puck = Find("puck");
		Shoot(puck, 1, 4.6f, 10);
		Assert.Equal(1, ScoreMangerScript.scoreRed);
		Assert.False(puck.activeSelf);
		Assert.NotNull(Find("goalText"));
		Assert.NotNull(Find("greenGoalParticles"));
		Assert.Equal(1, Count("vibrate"));
		Assert.Equal(1, Count("audio: goal"));
		Assert.False(DragTransform2.Touch_enabled);
		Near(0, -5.36f, Find("playerRed").transform.position);
		Near(0, 3.8f, Find("playerGreen").transform.position);
		Run("wait 3");
		Assert.True(puck.activeSelf);
		Near(0.03f, 0.02f, puck.transform.position);
		Assert.Null(Find("goalText"));
		Assert.False(DragTransform2.Touch_enabled);
		Run("wait 1");
		Assert.True(DragTransform2.Touch_enabled);
		Assert.Equal("1", Find("scoreRed").GetComponent<Text>().text);

		// At y -6.1 moving at -10, the puck reaches -6.3 and touches FrontGoal, whose top face is
		// at -6.5.
		Shoot(puck, -1, -6.1f, -10);
		Assert.Equal(1, ScoreMangerScript.scoreGreen);
		Assert.NotNull(Find("redGoalParticles"));
		Assert.Equal(-180, Find("goalText").transform.rotation.z);
		Assert.Equal("1", Find("scoreGreen").GetComponent<Text>().text);
	}

	[Fact]
	public void SeventhRedGoalWinsThenTheRatingPromptAndTheMenuFollowOnce()
	{
		Play("p2");
		// Set directly because Boot leaves the score static as it is; this goal makes seven.
		ScoreMangerScript.scoreRed = 6;
		Shoot(Find("puck"), 1, 4.6f, 10);
		Assert.Equal("YOU WIN", Find("result").GetComponent<Text>().text);
		Assert.Null(Find("pause"));
		Assert.Null(Find("goalText"));
		// Waits of 2.9 s and then 0.2 s bracket the prompt at three seconds after the win.
		Run("wait 2.9");
		Assert.Equal(0, Count("rate prompt"));
		Run("wait 0.2");
		Assert.Equal(1, Count("state OnGameOver"));
		Assert.Equal(1, Count("rate prompt"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void GreenAtSevenLosesAndRestartOrMenuLeaveBeforeThePrompt()
	{
		Play("p2");
		ScoreMangerScript.scoreGreen = 7;
		Run("wait 0.02");
		Assert.Equal("YOU LOOSE", Find("result").GetComponent<Text>().text);
		Run("click restart", "wait 0.02");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, ScoreMangerScript.scoreGreen);
		Assert.NotNull(Find("pause"));
		ScoreMangerScript.scoreRed = 7;
		// Leaving for the menu within the four seconds means the prompt never comes.
		Run("wait 0.02", "click menu", "wait 4");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, Count("rate prompt"));
	}

	[Fact]
	public void PauseFreezesTimeAndTouchUntilResumedAndQuitOpensTheMenuWithItsMusic()
	{
		Play("p2");
		var puck = Find("puck");
		puck.rigidbody2D.velocity = new Vector2(1, 0);
		int placements = Count("ad: onPauseMenuG");
		// With time scale 0, each frame skips FixedUpdate and physics and adds no time, so the
		// puck's x stays put through the wait.
		Run("click pause");
		Assert.Equal(0, Time.timeScale);
		Assert.False(DragTransform2.Touch_enabled);
		Assert.Equal(placements + 1, Count("ad: onPauseMenuG"));
		float x = puck.transform.position.x;
		Run("wait 1");
		Assert.Equal(x, puck.transform.position.x);
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.True(DragTransform2.Touch_enabled);
		// Escape is sent again before clicking quit, which the click command accepts only while
		// pausePanel is active.
		Run("key Escape", "click quit", "wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, Count("audio: menu"));
	}

	[Fact]
	public void WallHitLightsItsSideAndPlacesColouredParticlesThenAllLightsGoOff()
	{
		Play("p2");
		var puck = Find("puck");
		// Moving at -10, the puck reaches x -3.1 in one frame, 0.26 from LeftWall's face at -3.36
		// and so within its radius of 0.3.
		puck.transform.position = new Vector3(-2.9f, 1, 0);
		puck.rigidbody2D.velocity = new Vector2(-10, 0);
		Run("wait 0.04");
		Assert.NotNull(Find("blueW"));
		Assert.Null(Find("greenW"));
		var sparks = Find("sparks(Clone)");
		Near(-3.36f, 1, sparks.transform.position);
		Assert.Equal(5, sparks.transform.position.z);
		Assert.Equal(Color.blue, sparks.GetComponent<Renderer>().material.color);
		Run("wait 0.5");
		Assert.Null(Find("blueW"));
	}

	[Fact]
	public void EffectsRotateOverAllTheSfxSources()
	{
		// Boot has already built the splash's sound object, so no frame runs here; each call
		// prints the index of its source.
		var sfx = SfxPlayer.instance;
		for (int i = 0; i < sfx.aS.Length; i++) sfx.playSound(sfx.clickSound);
		var sources = Regex.Matches(output.ToString(), @"audio: click \(source (\d+)\)").Select(m => m.Groups[1].Value);
		Assert.Equal(sfx.aS.Length, sources.Distinct().Count());
	}

	[Fact]
	public void MusicTakesAnIdleSourceStartsAPlayingClipOnceAndStopsOneClipOrAll()
	{
		var music = MusicPlayer.mp;
		music.Play(music.MenuScreenSound);
		music.PlayOnlyOneInstance(music.MenuScreenSound);
		Assert.Equal(1, Count("audio: menu"));
		music.PlayOnlyOneInstance(new AudioClip("game"));
		Assert.True(music.aS[0].isPlaying && music.aS[1].isPlaying);
		music.StopMusic(music.MenuScreenSound);
		Assert.False(music.aS[0].isPlaying);
		Assert.True(music.aS[1].isPlaying);
		music.StopMusic();
		Assert.False(music.aS[1].isPlaying);
	}

	[Fact]
	public void SoundOffPlaysNoEffectAndStopsTheMusic()
	{
		MusicPlayer.mp.Play(MusicPlayer.mp.MenuScreenSound);
		Prefences.p.setSound(false);
		SfxPlayer.instance.playSound(SfxPlayer.instance.clickSound);
		MusicPlayer.mp.Play(MusicPlayer.mp.MenuScreenSound);
		Assert.Equal(0, Count("audio: click"));
		Assert.Equal(1, Count("audio: menu"));
		Assert.False(MusicPlayer.mp.aS[0].isPlaying);
	}
}

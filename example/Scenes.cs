// The engine's part, first half: the four scenes, built in code with src/'s scripts and the fields that they use.
// Screen 720 x 1200 pixels, 100 pixels a unit; the camera looks at (0, -1), so the table (x -3.36 to 3.36,
// y -6 to 4.55) lies between pixels x 24 to 696 and y 100 to 1155.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's four scenes in code and records their clickable buttons; the order in which
/// Boot registers the builders in Engine.scenes gives the scene numbers 0 to 3 that LoadLevel and
/// changeSceneTo use.
/// </summary>
public static class Scenes
{
	// Each clickable button: its object, the panel that hides it (or null) and its handler.
	public static readonly Dictionary<string, (GameObject button, GameObject panel, Action click)> buttons =
		new Dictionary<string, (GameObject button, GameObject panel, Action click)>();

	public static void Boot()
	{
		// Clearing first lets Boot run again, as the tests do, without adding the scenes a second
		// time after the old ones.
		Engine.scenes.Clear();
		// Each builder first empties buttons, so the click command only finds the buttons of the
		// scene being loaded.
		foreach (var (name, build) in new (string, Action)[] { ("Splash", Splash), ("MainMenu", MainMenu), ("LevelSelection", LevelSelection), ("Game", Game) })
			Engine.scenes.Add((name, () => { buttons.Clear(); build(); }));
		Engine.Boot();
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static Text Label(string name, float x, float y, string text = "")
	{
		var label = Make(name, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The button object has no collider; it is clicked only through the click command, which looks
	/// it up here by name, so a later button of the same name replaces it.
	/// </summary>
	static GameObject Button(string name, float x, float y, Action click, GameObject panel = null, string tag = "Untagged")
	{
		var button = Make(name, x, y, tag);
		buttons[name] = (button, panel, click);
		return button;
	}

	/// <summary>
	/// Only Splash and Game call this; ScreenToWorldPoint uses the camera's x and y as the screen's
	/// centre, so pixel (360, 600) is world (0, -1), and the z of -10 only offsets z.
	/// </summary>
	static void AddCamera() => Make("Main Camera", 0, -1).AddComponent<Camera>().transform.position = new Vector3(0, -1, -10);

	static void Splash()
	{
		AddCamera();
		Make("splash", 0, 0).AddComponent<splash>();
		var sound = Make("sound", 0, 0);
		sound.AddComponent<Prefences>();
		sound.AddComponent<MusicPlayer>().MenuScreenSound = new AudioClip("menu");
		var sfx = sound.AddComponent<SfxPlayer>();
		sfx.collisionSound = new AudioClip("collision");
		sfx.goalSound = new AudioClip("goal");
		sfx.clickSound = new AudioClip("click");
		sfx.winSound = new AudioClip("win");
		sfx.puckSound = new AudioClip("puck");
		sfx.AudioSourceCacheSize = 4;
		// The intro puck (radius 0.3) starts 4.5 units from the wall's face at x 2.5 and travels 3
		// a second, so its edge reaches the face after 1.4 s (4.2 units); the wall has no body,
		// and the puck's body is what lets the pair collide.
		Make("introWall", 3, 0).AddComponent<BoxCollider2D>().size = new Vector2(1, 12);
		var puck = Make("introPuck", -2, 0);
		puck.AddComponent<CircleCollider2D>().radius = 0.3f;
		puck.AddComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
		puck.AddComponent<IntroAddForce>();
	}

	static void MainMenu()
	{
		var menu = Make("menu", 0, 0).AddComponent<MenuController>();
		// 2 and 3 are the scene numbers of LevelSelection and Game in Boot's list.
		Button("p1", 0, 1, () => menu.changeSceneTo(2), tag: "p1");
		Button("p2", 0, 0, () => menu.changeSceneTo(3), tag: "p2");
		Button("more", 0, -1, menu.more);
	}

	static void LevelSelection()
	{
		var levels = Make("levels", 0, 0).AddComponent<LevelSelectionScript>();
		// Every level opens the Game scene; the three buttons differ only in name and tag.
		Button("easy", 0, 1, () => levels.changeSceneTo(3), tag: "easy");
		Button("medium", 0, 0, () => levels.changeSceneTo(3), tag: "medium");
		Button("hard", 0, -1, () => levels.changeSceneTo(3), tag: "hard");
	}

	static void Game()
	{
		AddCamera();
		GameObject redW = Make("redW", 3.36f, -3), redWB = Make("redWB", 2.5f, -6), greenW = Make("greenW", -3.36f, -3),
			greenWB = Make("greenWB", -2.5f, -6), violetW = Make("violetW", 3.36f, 2), violetWF = Make("violetWF", 2.5f, 4.55f),
			blueW = Make("blueW", -3.36f, 2), blueWF = Make("blueWF", -2.5f, 4.55f);
		// Both particle systems start at y -20, below the table, which ends at y -6.
		var sparks = Make("sparks", 0, -20).AddComponent<ParticleSystem>();
		sparks.gameObject.AddComponent<Renderer>();
		var shockWave = Make("shockWave", 0, -20).AddComponent<ParticleSystem>();
		shockWave.gameObject.AddComponent<Renderer>();
		Material sparksMaterial = new Material(), shockWaveMaterial = new Material();
		// The six walls around the table and beside the two goal mouths (|x| < 1.73), four units thick, so that
		// the fastest puck (0.6 a step) never passes a wall's middle.
		foreach (var (name, x, y, width, height) in new[] { ("LeftWall", -5.36f, -0.725f, 4f, 18.55f), ("RightWall", 5.36f, -0.725f, 4f, 18.55f),
			("BackLeft", -2.545f, 6.55f, 1.63f, 4f), ("BackRight", 2.545f, 6.55f, 1.63f, 4f),
			("FrontLeftwalls", -2.545f, -8f, 1.63f, 4f), ("FrontRightwalls", 2.545f, -8f, 1.63f, 4f) })
		{
			// All six walls are handed the same particle systems, the same materials and the same
			// eight light objects.
			var wall = Make(name, x, y);
			wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
			var effects = wall.AddComponent<ParticleEffectsManger>();
			effects.ParticlesOnCollision = sparks;
			effects.ShockWave = shockWave;
			effects.Particlematerial = sparksMaterial;
			effects.ShockWaveMaterial = shockWaveMaterial;
			effects.redW = redW; effects.redWB = redWB; effects.greenW = greenW; effects.greenWB = greenWB;
			effects.violetW = violetW; effects.violetWF = violetWF; effects.blueW = blueW; effects.blueWF = blueWF;
		}

		var puck = Make("puck", 0.03f, -0.74f);
		puck.AddComponent<CircleCollider2D>().radius = 0.3f;
		puck.AddComponent<Rigidbody2D>();
		puck.AddComponent<Animator>();
		puck.AddComponent<Puck_Controller>();

		// The paddles keep the collider's default radius of 0.5; green's mass of 40 divides any
		// force added to it, while the engine's bounce ignores mass.
		var red = Make("playerRed", 0, -5.36f);
		red.AddComponent<CircleCollider2D>();
		red.AddComponent<Rigidbody2D>();
		red.AddComponent<playerVelocity>();
		red.AddComponent<DragTransform>().playerRed_Text = Label("fingerId", -3, -6.5f);
		red.AddComponent<DragTransformMouse>();

		var green = Make("playerGreen", 0, 3.8f);
		green.AddComponent<CircleCollider2D>();
		green.AddComponent<Rigidbody2D>().mass = 40;
		green.AddComponent<playerGreenScript>();
		var ai = green.AddComponent<AIController>();
		ai.puck = puck;
		ai.basePosition = Make("basePosition", 0, 3.8f);
		var drag = green.AddComponent<DragTransform2>();
		drag.playerRed_trans = red.transform;
		drag.playerGreen_trans = green.transform;
		green.AddComponent<PlayerModeSelection>();
		// Both halves sit at y -0.7, near the middle of the table, whose y runs from -6 to 4.55
		// (midpoint -0.725).
		Make("upperHalf", 0, -0.7f);
		Make("lowerHalf", 0, -0.7f);
		Make("aiLevel", 0, 0).AddComponent<AiLevelController>();

		var goalText = Label("goalText", 0, -0.7f, "GOAL").gameObject;
		GameObject redGoalParticles = Make("redGoalParticles", 0, -6), greenGoalParticles = Make("greenGoalParticles", 0, 4.55f);
		// Each goal is a trigger 3.46 wide, matching the mouths between x -1.73 and 1.73, and 1
		// high, so BackGoal spans y 5.05 to 6.05 and a puck of radius 0.3 touches it once its
		// centre passes 4.75; triggers send OnTriggerEnter2D and never bounce.
		foreach (var (name, y) in new[] { ("BackGoal", 5.55f), ("FrontGoal", -7f) })
		{
			var goal = Make(name, 0, y);
			var mouth = goal.AddComponent<BoxCollider2D>();
			mouth.size = new Vector2(3.46f, 1);
			mouth.isTrigger = true;
			var script = goal.AddComponent<goal_Script>();
			script.RedGoalParticleSystem = redGoalParticles;
			script.GreenGoaldParticleSystem = greenGoalParticles;
			script.goalText = goalText;
			script.redPaddle = red;
			script.greePaddle = green;
			script.puck = puck;
		}

		var result = Label("result", 0, -0.7f);
		var pauseMenu = Make("pauseMenu", 0, 0).AddComponent<PauseMenuScript>();
		pauseMenu.panel = Make("pausePanel", 0, -0.7f);
		// Resume and quit hide with pausePanel, so the click command refuses them while the panel
		// is inactive.
		pauseMenu.resume_button = Button("resume", 0, 0, pauseMenu.resumeButtonOnClickEvent, pauseMenu.panel);
		pauseMenu.quit_button = Button("quit", 0, -1.5f, pauseMenu.quitButtonOnClickEvent, pauseMenu.panel);
		var scores = Make("scores", 0, 0).AddComponent<ScoreMangerScript>();
		scores.screRed_Text = Label("scoreRed", 3, -1.2f);
		scores.scoreGreen_Text = Label("scoreGreen", 3, -0.2f);
		scores.youwinText = result.gameObject;
		scores.PauseButton = Button("pause", -3, 4, pauseMenu.pauseButtonOnClickEvent);
		var gameOver = Make("gameOver", 0, 0).AddComponent<gameOverManager>();
		gameOver.textResult = result;
		// Restart and menu can be clicked only while the result label's object is active.
		Button("restart", -1, -2, gameOver.RestartGame, result.gameObject);
		Button("menu", 1, -2, gameOver.Menu, result.gameObject);
	}
}

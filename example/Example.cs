// The start: it does the host's part. It builds the build's three scenes in code, as an editor
// would set them up, then plays from the intro through the level to the end as a player and the
// physics would, printing what happens.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the three scenes by hand and plays them, because the engine here has no physics or
/// rendering. Main stands in for the editor, the player and the physics: it queues the scenes and
/// runs frames through Play. It also sets the axes, presses keys and sends each contact as a
/// message, between runs of frames. The static fields keep hold of the objects that Level builds,
/// so Main can reach them after the load.
/// </summary>
static class Example
{
	static GUIText intro;
	static GameObject ball, ballGoal, laser, wall;
	static readonly GameObject[] players = new GameObject[2], playerGoals = new GameObject[2];
	static int level = -1;
	static string drawn = "";

	static void Main()
	{
		// The list index is the level number, so 0 is Intro, 1 is Level and 2 is End. Each action
		// runs when its level loads and builds that scene's objects.
		Host.scenes.AddRange(new Action[] { Intro, Level, End });
		// This only queues the load. The first frame of Play clears the old objects and then runs
		// Intro.
		Application.LoadLevel(0);
		Play(1.5f);
		Console.WriteLine("Intro text: " + intro.text);
		Play(3);
		Console.WriteLine("Intro text: " + intro.text);
		// A pressed key reads as down only in the next frame, and Play(0.1f) supplies that frame.
		Host.Press(KeyCode.Space);
		Play(0.1f);
		Console.WriteLine("Music object lives: " + (GameObject.Find("Music") != null));
		// Each contact is handed over as a message carrying the other collider, since nothing here
		// detects contacts.
		laser.SendMessage("OnTriggerEnter2D", wall.collider2D);
		// Find skips inactive objects, so this cannot return the inactive explosion template built
		// in Level.
		Console.WriteLine("Laser hit the wall; explosion at " + GameObject.Find("Explosion").transform.position);
		Host.SetAxis("Horizontal", 1);
		Play(1);
		Host.SetAxis("Horizontal", 0);
		Console.WriteLine("Players pushed to " + players[0].transform.position + " and " + players[1].transform.position);
		// The ball is not yet in its goal here; the goal tests expect a player to be refused home
		// in this case.
		EnterGoals();
		ballGoal.SendMessage("OnTriggerEnter2D", ball.collider2D);
		// The goal tests see the saved balls leave about six seconds after the hit, so this runs
		// past that.
		Play(6.5f);
		// This is a second round, now with the ball in.
		EnterGoals();
		// The goal tests expect the next level about three seconds after every player and prize is
		// in, so the end scene loads here.
		Play(3.5f);
		Console.WriteLine("Music object lives: " + (GameObject.Find("Music") != null));
		// The scene tests expect Space on the last scene to wrap round to scene 0.
		Host.Press(KeyCode.Space);
		Play(0.1f);
	}

	// Runs frames, telling each level loaded and each new text of the boxes drawn.
	static void Play(float seconds)
	{
		// Frames are counted by rounding: 1.5 s gives 75 frames of 0.02 s.
		for (int i = (int)Math.Round(seconds / Host.Step); i > 0; i--)
		{
			Host.Frame();
			// level starts at -1, so the first load, of scene 0, is reported too.
			if (Application.loadedLevel != level) Console.WriteLine("Level " + (level = Application.loadedLevel) + " loaded");
			string text = string.Join(" | ", Host.boxes.Select(b => b.text.Replace('\n', ' ')));
			// drawn takes every new text, empty ones included, but only non-empty text is printed.
			// So after the boxes clear, the same text drawn again is printed again.
			if (text != drawn && (drawn = text) != "") Console.WriteLine("Boxes: " + text);
		}
	}

	// Each player meets its own goal, both sides of the trigger contact.
	static void EnterGoals()
	{
		for (int i = 0; i < 2; i++)
		{
			playerGoals[i].SendMessage("OnTriggerEnter2D", players[i].collider2D);
			players[i].SendMessage("OnTriggerEnter2D", playerGoals[i].collider2D);
			Play(0.1f);
		}
	}

	static void Intro()
	{
		GameObject text = new GameObject("Intro");
		intro = text.AddComponent<GUIText>();
		IntroTextProducer producer = text.AddComponent<IntroTextProducer>();
		producer.messages = new[] { "Two worlds.", "Save them both." };
		producer.messageFontSize = new[] { 30, 40 };
		producer.messagePauseTimes = new[] { 1f };
		new GameObject("Music").AddComponent<KeepMusicPlaying>();
		new GameObject("Keys").AddComponent<SpaceForNextLevel>();
	}

	static void Level()
	{
		GlobalVariables overseer = new GameObject("Overseer").AddComponent<GlobalVariables>();
		overseer.numberOfPrizes = 1;
		overseer.ballInGoal = new bool[1];
		for (int i = 0; i < 2; i++)
		{
			players[i] = new GameObject("Player " + (i + 1)) { tag = "Player" };
			players[i].transform.position = new Vector2(i * 100, 0);
			players[i].AddComponent<Rigidbody2D>();
			players[i].AddComponent<Collider2D>();
			players[i].AddComponent<KeyboardControls>();
			players[i].AddComponent<Friction>();
			players[i].AddComponent<ShareVelocity>();
			players[i].AddComponent<ShareAngularVelocity>();
			PlayerScript script = players[i].AddComponent<PlayerScript>();
			script.playerCamera = new GameObject("Camera " + (i + 1)).AddComponent<Camera>();
			// These are the left and right halves of the 960 by 600 screen: (0, 0, 480, 600) and
			// (480, 0, 480, 600).
			script.playerCamera.pixelRect = new Rect(i * Screen.width / 2, 0, Screen.width / 2, Screen.height);
			// This names ball id 1, the id the soul below carries.
			script.requiresBall = new[] { 1 };
			playerGoals[i] = new GameObject("Player goal " + (i + 1)) { tag = "PlayerGoal" };
			playerGoals[i].AddComponent<Collider2D>();
			playerGoals[i].AddComponent<PlayerGoal>();
		}
		ball = new GameObject("Soul") { tag = "Soul" };
		ball.AddComponent<Ball>().ballId = 1;
		ball.AddComponent<Animator>();
		ball.AddComponent<Collider2D>();
		ballGoal = new GameObject("Soul goal");
		ballGoal.AddComponent<BallGoal>().objectTag = "Soul";
		ballGoal.AddComponent<Animator>();
		// The string lookup matches the type name, so the background follows the left camera,
		// which belongs to Player 1.
		new GameObject("Background").AddComponent<BackgroundParallax>().cameraToFollow = ((PlayerScript)players[0].GetComponent("PlayerScript")).playerCamera;
		// Being inactive, it gets no Start or Update, and Find and FindObjectsOfType skip it.
		GameObject explosion = new GameObject("Explosion") { active = false };
		explosion.AddComponent<DestroyAfterTime>();
		laser = new GameObject("Laser");
		laser.transform.position = new Vector2(5, 2);
		laser.AddComponent<Laser>().explosion = explosion;
		wall = new GameObject("Wall");
		wall.AddComponent<Collider2D>();
	}

	static void End()
	{
		new GameObject("Ending").AddComponent<StopMusic>();
		new GameObject("Keys").AddComponent<SpaceForNextLevel>();
	}
}

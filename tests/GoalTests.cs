/*
 * Checks the goal rules by building each scene in Load, sending the trigger messages by hand, and
 * running frames. The tests read the overseer's counters, the Animator states and the boxes drawn.
 * They cover a ball goal that reacts only to its tag, a player let home only with its ball in, and
 * the level change once every player and prize is in.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class GoalTests
{
	static GlobalVariables Overseer(int players, int prizes)
	{
		GlobalVariables overseer = new GameObject("Overseer").AddComponent<GlobalVariables>();
		overseer.numberOfPlayers = players;
		overseer.numberOfPrizes = prizes;
		// There are two slots whatever the prize count. The assertions below see id 1 in slot 0
		// and id 2 in slot 1.
		overseer.ballInGoal = new bool[2];
		return overseer;
	}

	static Ball Soul(string tag, int id)
	{
		Ball ball = new GameObject("Soul " + id) { tag = tag }.AddComponent<Ball>();
		ball.ballId = id;
		ball.gameObject.AddComponent<Animator>();
		ball.gameObject.AddComponent<Collider2D>();
		return ball;
	}

	/// <summary>
	/// A null state means Play was never called on that Animator.
	/// </summary>
	static string State(Component c) => (c.gameObject.GetComponent("Animator") as Animator).state;

	[Fact]
	public void ABallInItsGoalSavesEveryBallOfItsTag()
	{
		GlobalVariables overseer = null;
		Ball first = null, second = null, stranger = null;
		BallGoal goal = null;
		Load(() =>
		{
			overseer = Overseer(2, 3);
			first = Soul("Soul", 1);
			second = Soul("Soul", 2);
			stranger = Soul("Other", 1);
			goal = new GameObject("Goal").AddComponent<BallGoal>();
			goal.objectTag = "Soul";
			goal.gameObject.AddComponent<Animator>();
		});
		// This ball has the same id as first but a different tag, so nothing reacts.
		goal.gameObject.SendMessage("OnTriggerEnter2D", stranger.gameObject.collider2D);
		Assert.Null(State(goal));
		Assert.Null(State(first));

		goal.gameObject.SendMessage("OnTriggerEnter2D", first.gameObject.collider2D);
		Assert.False(first.gameObject.collider2D.enabled);
		Assert.Equal("Ball death", State(second));
		Assert.Equal("Death", State(goal));
		// After 295 frames, 5.9 s, the saved balls are still there. Ten frames later both are
		// gone.
		Host.Run(5.9f);
		Assert.True(second.gameObject.active);
		Host.Run(0.2f);
		Assert.False(first.gameObject.active || second.gameObject.active);
		Assert.True(first.inGoal && second.inGoal);
		Assert.Equal(2, overseer.numberOfPrizesInGoal);
		Assert.Equal(new[] { true, true }, overseer.ballInGoal);
		Assert.Null(State(stranger));
		// The goal itself lasts until some point between 26.9 s and 27.1 s of runs after the hit.
		Host.Run(20.8f);
		Assert.True(goal != null);
		Host.Run(0.2f);
		Assert.True(goal == null);
	}

	[Fact]
	public void APlayerIsLetHomeOnlyWhenItsBallsAreIn()
	{
		GlobalVariables overseer = null;
		GameObject player = null, home = null;
		Load(() =>
		{
			overseer = Overseer(2, 1);
			player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<Collider2D>();
			PlayerScript script = player.AddComponent<PlayerScript>();
			script.requiresBall = new[] { 1 };
			script.playerCamera = new GameObject("Camera").AddComponent<Camera>();
			script.playerCamera.pixelRect = new Rect(0, 0, 480, 600);
			home = new GameObject("Home") { tag = "PlayerGoal" };
			home.AddComponent<Collider2D>();
			home.AddComponent<PlayerGoal>();
		});
		player.SendMessage("OnTriggerEnter2D", home.collider2D);
		home.SendMessage("OnTriggerEnter2D", player.collider2D);
		Host.Frame();
		Assert.Equal(0, overseer.numberOfPlayersInGoal);
		Assert.Equal("More souls need saving", Assert.Single(Host.boxes).text);
		player.SendMessage("OnTriggerExit2D", home.collider2D);
		Host.Frame();
		Assert.Empty(Host.boxes);

		overseer.ballInGoal[0] = true;
		home.SendMessage("OnTriggerStay2D", player.collider2D);
		Host.Frame();
		Assert.Equal(1, overseer.numberOfPlayersInGoal);
		Assert.False(player.collider2D.enabled);
		Assert.Equal((new Rect(0, 0, 480, 600), "This world is saved"), Assert.Single(Host.boxes));

		// A fresh enter while counted takes the player back out: the count drops to 0 and its
		// collider is on again.
		home.SendMessage("OnTriggerEnter2D", player.collider2D);
		Assert.Equal(0, overseer.numberOfPlayersInGoal);
		Assert.True(player.collider2D.enabled);
	}

	[Fact]
	public void WithEveryPlayerAndPrizeInTheNextLevelLoads()
	{
		GlobalVariables overseer = null;
		Load(() => overseer = Overseer(1, 1), () => { });
		// One player alone, without the prize, draws nothing and loads nothing.
		overseer.playerReachedGoal();
		Host.Run(3.2f);
		Assert.Empty(Host.boxes);
		Assert.Equal(0, Application.loadedLevel);

		overseer.ballReachedGoal(1);
		Host.Frame();
		Assert.Equal((new Rect(0, 0, Screen.width, Screen.height), "These worlds are\nnow at peace"), Assert.Single(Host.boxes));
		// 146 frames after the prize, the level is still 0. By 156 frames, about 3.1 s, level 1
		// has loaded.
		Host.Run(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}
}

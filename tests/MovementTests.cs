/*
 * Checks the movement scripts in one scene per test: parallax, friction, keyboard pushes with a
 * reload, and players sharing velocity, position and spin. That sharing happens while one player
 * touches a wall, during cinematics, or on a contact. Near compares to three decimal places.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class MovementTests
{
	[Fact]
	public void BackgroundTracksNineTenthsOfTheCamera()
	{
		BackgroundParallax background = null;
		Load(() =>
		{
			Camera camera = new GameObject("Camera").AddComponent<Camera>();
			camera.transform.position = new Vector2(10, 20);
			background = new GameObject("Background").AddComponent<BackgroundParallax>();
			background.cameraToFollow = camera;
		});
		// Load runs one Update, which places the background at 0.9 of (10, 20), that is (9, 18).
		Near(9, 18, background.transform.position);
	}

	[Fact]
	public void FrictionPushesAgainstVelocity()
	{
		Rigidbody2D body = null;
		Load(() =>
		{
			body = new GameObject("Player").AddComponent<Rigidbody2D>();
			body.gameObject.AddComponent<Friction>();
		});
		body.velocity = new Vector2(2, 0);
		Host.Frame();
		// A speed of 2 loses 8 per second: 0.16 in one 0.02 s frame, leaving 1.84.
		Near(2 - 8 * Host.Step, 0, body.velocity);
	}

	[Fact]
	public void AxesPushThePlayerAndRReloadsTheLevel()
	{
		Rigidbody2D body = null;
		int builds = 0;
		Load(() =>
		{
			builds++;
			body = new GameObject("Player").AddComponent<Rigidbody2D>();
			body.gameObject.AddComponent<KeyboardControls>();
		});
		Host.SetAxis("Horizontal", 1);
		Host.SetAxis("Vertical", -0.5f);
		Host.Frame();
		Host.SetAxis("Horizontal", 0);
		Host.SetAxis("Vertical", 0);
		// From rest, axis 1 gives 200 × 0.02 = 4 and axis -0.5 gives -2.
		Near(200 * Host.Step, -100 * Host.Step, body.velocity);
		Host.Press(KeyCode.R);
		Host.Frame();
		Assert.Equal(2, builds);
		Assert.Equal(0, Application.loadedLevel);
	}

	static Rigidbody2D Player(string tag, float x, float y)
	{
		Rigidbody2D body = new GameObject(tag) { tag = tag }.AddComponent<Rigidbody2D>();
		body.transform.position = new Vector2(x, y);
		body.gameObject.AddComponent<ShareVelocity>();
		body.gameObject.AddComponent<ShareAngularVelocity>();
		return body;
	}

	[Fact]
	public void PlayersStuckToAWallMoveTheOthersLikeThemselves()
	{
		Rigidbody2D a = null, b = null;
		GameObject wall = null;
		Load(() =>
		{
			a = Player("Player", 0, 0);
			b = Player("Player", 10, 5);
			wall = new GameObject("Wall");
		});
		a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(wall));
		a.transform.position = new Vector2(3, 1);
		a.velocity = new Vector2(1, 2);
		a.rotation = 30;
		a.angularVelocity = 5;
		Host.Frame();
		// The position is read after the frame because the host first moves a by its velocity, to
		// (3.02, 1.04). b then sits at (13.02, 6.04), keeping the same (10, 5) offset.
		Near(10 + a.transform.position.x, 5 + a.transform.position.y, b.transform.position);
		Near(1, 2, b.velocity);
		Assert.Equal(30, b.rotation);
		Assert.Equal(5, b.angularVelocity);

		a.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(wall));
		a.velocity = new Vector2(7, 0);
		Host.Frame();
		// Once a leaves the wall, b keeps the velocity it had.
		Near(1, 2, b.velocity);

		a.gameObject.SendMessage("OnCollisionStay2D", new Collision2D(b.gameObject));
		Near(7, 0, b.velocity);
		a.transform.position = new Vector2(50, 0);
		Host.Frame();
		// Touching a player shares velocity but not position: b only drifts from about 13 by 7 ×
		// 0.02.
		Assert.True(b.transform.position.x < 20);
	}

	[Fact]
	public void CinematicsSyncWithNoContact()
	{
		Rigidbody2D a = null, b = null;
		Load(() =>
		{
			a = Player("Player", 0, 0);
			b = Player("Player", 10, 5);
			(a.gameObject.GetComponent("ShareVelocity") as ShareVelocity).constantlyStuckForCinematics = true;
		});
		a.transform.position = new Vector2(3, 1);
		Host.Frame();
		Near(13, 6, b.transform.position);
	}

	[Fact]
	public void AContactSharesSpinWithTheTaggedOnly()
	{
		Rigidbody2D a = null, b = null, other = null;
		Load(() =>
		{
			a = Player("Player", 0, 0);
			b = Player("Player", 10, 0);
			other = Player("Other", 20, 0);
		});
		a.angularVelocity = 5;
		a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other.gameObject));
		// The contact is with the Other body, yet the spin goes to b, which shares a's tag, and
		// not to the body touched.
		Assert.Equal(5, b.angularVelocity);
		Assert.Equal(0, other.angularVelocity);
	}
}

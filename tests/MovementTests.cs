using UnityEngine;
using Xunit;

// The engine's state is global: tests run one at a time, each loading its own scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MovementTests
{
	// Makes the build's one scene with build(), loads it and runs its first frame.
	internal static void Load(System.Action build)
	{
		Host.scenes.Clear();
		Host.scenes.Add(build);
		Application.LoadLevel(0);
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void FrictionPushesAgainstVelocity()
	{
		Rigidbody2D body = null;
		Load(() =>
		{
			GameObject player = new GameObject("Player");
			body = player.AddComponent<Rigidbody2D>();
			player.AddComponent<Friction>();
		});
		body.velocity = new Vector2(2, 0);
		Host.Frame();
		Assert.Equal(2 - 8 * Host.Step, body.velocity.x, 4);
		Assert.Equal(0, body.velocity.y);
	}
}

using System;
using UnityEngine;
using Xunit;

// The engine's state is global: tests run one at a time, each loading its own scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	// Makes the build of these scenes, loads scene 0 and runs its first frame.
	public static void Load(params Action[] scenes)
	{
		Host.scenes.Clear();
		Host.scenes.AddRange(scenes);
		Application.LoadLevel(0);
		Host.Frame();
		Host.Frame();
	}

	public static void Near(float x, float y, Vector3 actual)
	{
		Assert.Equal(x, actual.x, 3);
		Assert.Equal(y, actual.y, 3);
	}
}

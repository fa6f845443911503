/*
 * Checks the scene scripts one scene per test: the intro's typing, Space moving through the build,
 * music across loads, lasers, and timed removal. FindObjectsOfType here counts only active
 * objects.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class SceneTests
{
	[Fact]
	public void IntroTypesEachMessageInItsSizeAndPauses()
	{
		GUIText text = null;
		Load(() =>
		{
			text = new GameObject("Intro").AddComponent<GUIText>();
			IntroTextProducer producer = text.gameObject.AddComponent<IntroTextProducer>();
			producer.messages = new[] { "Hi", "", "Yo" };
			producer.messageFontSize = new[] { 10, 20, 30 };
			producer.messagePauseTimes = new[] { 0.5f, 0.3f };
		});
		// One letter is typed by the end of Load, in the first message's size.
		Assert.Equal(("H", 10), (text.text, text.fontSize));
		Host.Run(0.14f);
		Assert.Equal("Hi", text.text);
		// The 0.5 s pause holds the full message.
		Host.Run(0.5f);
		Assert.Equal("Hi", text.text);
		Host.Run(0.3f);
		// The empty message still takes its size, 20.
		Assert.Equal(("", 20), (text.text, text.fontSize));
		Host.Run(0.1f);
		Assert.Equal(("Y", 30), (text.text, text.fontSize));
	}

	[Fact]
	public void SpaceLoadsTheNextSceneAndWrapsFromTheLast()
	{
		System.Action scene = () => new GameObject("Keys").AddComponent<SpaceForNextLevel>();
		Load(scene, scene);
		Host.Press(KeyCode.Space);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		// Space on the last scene wraps to scene 0.
		Host.Press(KeyCode.Space);
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MusicOutlivesALoadAndTheReloadedCopyGoes()
	{
		GameObject music = null;
		Load(() => music = new GameObject("Music").AddComponent<KeepMusicPlaying>().gameObject);
		GameObject first = music;
		Application.LoadLevel(0);
		Host.Frame();
		// The reload's new copy, now held in music, goes, while the kept copy lives.
		Host.Frame();
		Assert.True(first != null);
		Assert.True(music == null);
		// Kept objects outlive every load, so the test removes this one to keep it out of later
		// tests.
		Object.Destroy(first);
		Host.Frame();
	}

	[Fact]
	public void StopMusicDestroysTheMusicThenItself()
	{
		GameObject music = null;
		StopMusic stop = null;
		Load(() =>
		{
			music = new GameObject("Music").AddComponent<KeepMusicPlaying>().gameObject;
			stop = new GameObject("Ending").AddComponent<StopMusic>();
		});
		Assert.True(music == null);
		Assert.True(stop == null);
		// Only the component goes; its object stays.
		Assert.True(GameObject.Find("Ending") != null);
	}

	[Fact]
	public void LasersExplodeOnAWallOrInTimeAndPassPlayers()
	{
		GameObject hit = null, wall = null, player = null;
		Load(() =>
		{
			GameObject explosion = new GameObject("Explosion") { active = false };
			explosion.AddComponent<DestroyAfterTime>();
			foreach (int x in new[] { 5, 7 })
			{
				hit = new GameObject("Laser");
				hit.transform.position = new Vector2(x, 2);
				hit.AddComponent<Laser>().explosion = explosion;
			}
			wall = new GameObject("Wall");
			wall.AddComponent<Collider2D>();
			player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<Collider2D>();
		});
		hit.SendMessage("OnTriggerEnter2D", player.collider2D);
		// The inactive template is not counted, and passing the player made no explosion.
		Assert.Empty(Object.FindObjectsOfType(typeof(DestroyAfterTime)));
		hit.SendMessage("OnTriggerEnter2D", wall.collider2D);
		Host.Frame();
		Assert.True(hit == null);
		// The laser at x 7 was the one hit.
		Near(7, 2, Assert.Single(Object.FindObjectsOfType(typeof(DestroyAfterTime)) as DestroyAfterTime[]).transform.position);
		Host.Run(0.9f);
		Assert.Single(Object.FindObjectsOfType(typeof(DestroyAfterTime)));
		Host.Run(0.2f);
		// With no contact, a second explosion has appeared and no laser remains.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(DestroyAfterTime)).Length);
		Assert.Null(GameObject.Find("Laser"));
	}

	[Fact]
	public void DestroyAfterTimeRemovesItsObjectAfterItsLifetime()
	{
		GameObject spark = null;
		Load(() => spark = new GameObject("Spark").AddComponent<DestroyAfterTime>().gameObject);
		// With no lifetime set, the object outlasts 2.4 s and is gone by 2.6 s.
		Host.Run(2.4f);
		Assert.True(spark != null);
		Host.Run(0.2f);
		Assert.True(spark == null);
	}
}

// Stand-in for the Unity engine (4.x API), not the engine: no physics and no rendering.
// Components, values and static services that the scripts call, with only the members they use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float rotation, angularVelocity;

		// As for unit mass over one step; Host moves the body by its velocity each frame.
		public void AddForce(Vector2 force) => velocity = velocity + force * Host.Step;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class Collision2D(GameObject other)
	{
		public GameObject gameObject => other;
	}

	public class Camera : Component
	{
		public Rect pixelRect;
	}

	public class GUIText : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class Animator : Component
	{
		public string state;
		public void Play(string stateName) => state = stateName;
	}

	public class Font : Object { }

	public class WaitForSeconds(float seconds)
	{
		internal readonly float seconds = seconds;
	}

	public static class Time
	{
		public static float fixedTime { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static int levelCount => Host.scenes.Count;
		public static void LoadLevel(int index) => Host.nextLevel = index;
	}

	public enum KeyCode { R, Space }

	public static class Input
	{
		/// <summary>
		/// Returns the set value at once. Unity smooths keyboard axes toward it under its default
		/// settings.
		/// </summary>
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 960 by 600. In Unity they give the current screen or window size.
		/// </summary>
		public const int width = 960, height = 600;
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public Font font;
	}

	public class GUISkin
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle GetStyle(string styleName) => styles.TryGetValue(styleName, out GUIStyle style) ? style : styles[styleName] = new GUIStyle();
	}

	// Draws nothing: each box of the last frame is kept in Host.boxes.
	public static class GUI
	{
		public static readonly GUISkin skin = new GUISkin();
		public static Color backgroundColor;
		public static void Box(Rect position, string text, GUIStyle style) => Host.boxes.Add((position, text));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public struct Vector2(float x, float y)
	{
		public float x = x, y = y;
		public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3(float x, float y, float z)
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x = x, y = y, z = z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		/// <summary>
		/// Prints only x and y, with up to two decimals. Unity's Vector3 prints all three
		/// components.
		/// </summary>
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Quaternion { }

	public struct Rect(float x, float y, float width, float height)
	{
		public float x = x, y = y, width = width, height = height;
	}

	public struct Color(float r, float g, float b, float a)
	{
		public float r = r, g = g, b = b, a = a;
	}
}

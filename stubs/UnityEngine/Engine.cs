// Stand-in for the Unity engine (4.x API), not the engine: no physics and no rendering.
// Objects and components, the frame loop on a fixed clock, coroutines and level loading, and the
// host side (Host) through which a start or a test builds scenes, presses keys and delivers contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static void Destroy(Object obj) => Host.doomed.Add(obj);

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original, copy = new GameObject(source.name) { tag = source.tag };
			copy.components.Clear();
			foreach (Component c in source.components) copy.Add(c.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Object[] found = Host.objects.Where(g => g.active).SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}

		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => this == other as Object;
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool active = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform => Get<Transform>();
		public Rigidbody2D rigidbody2D => Get<Rigidbody2D>();
		public Collider2D collider2D => Get<Collider2D>();
		public bool CompareTag(string tag) => this.tag == tag;
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		internal T Get<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.active && g.name == name);

		// Host side: a component added here has its Awake run at once.
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake");
			return c;
		}

		// Host side: calls the method, private too, on each component that has it; contacts come so.
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToList()) c.Call(method, value);
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public GUIText guiText => gameObject.Get<GUIText>();
		public Camera camera => gameObject.Get<Camera>();

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.started = false;
			return c;
		}

		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	public class MonoBehaviour : Component
	{
		// Runs to the first yield now; Host resumes it once its wait is over.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.coroutines.Add((this, routine, Time.fixedTime + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	// The host's side of the engine: the build's scenes, frames, input, and the boxes drawn.
	public static class Host
	{
		public const float Step = 0.02f;
		public static readonly List<Action> scenes = new List<Action>();
		public static readonly List<(Rect rect, string text)> boxes = new List<(Rect, string)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static int nextLevel = -1;
		static int frames;

		public static void SetAxis(string name, float value) => axes[name] = value;
		public static void Press(KeyCode key) => pressed.Add(key);

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			Time.fixedTime = ++frames * Step;
			(down, pressed) = (pressed, new HashSet<KeyCode>());
			Each("Start");
			foreach (Rigidbody2D body in objects.Where(g => g.active).SelectMany(g => g.components.OfType<Rigidbody2D>()))
				body.transform.position += body.velocity * Step;
			Each("Update");
			var due = coroutines.Where(c => c.at <= Time.fixedTime).ToList();
			coroutines.RemoveAll(due.Contains);
			foreach (var c in due)
				if (c.owner != null && c.owner.gameObject.active) c.owner.StartCoroutine(c.routine);
			Each("LateUpdate");
			boxes.Clear();
			Each("OnGUI");
			doomed.ForEach(Remove);
			doomed.Clear();
			if (nextLevel < 0) return;
			objects.Where(g => !g.kept).ToList().ForEach(Remove);
			Application.loadedLevel = nextLevel;
			nextLevel = -1;
			scenes[Application.loadedLevel]();
		}

		// Start goes once to each component not yet started; the other calls only to started ones.
		static void Each(string method)
		{
			bool starting = method == "Start";
			foreach (Component c in objects.SelectMany(g => g.components).ToList())
				if (c.gameObject.active && c.started != starting)
				{
					c.started = true;
					c.Call(method);
				}
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
			}
			else ((Component)o).gameObject.components.Remove((Component)o);
		}
	}
}

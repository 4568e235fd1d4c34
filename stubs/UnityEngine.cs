// Stand-in for the Unity engine (not rebuilt): objects, components, messages, coroutines,
// scenes and the frame loop, plain, with only what the scripts, the start and the tests call.
// Engine is the host's side: it registers scenes, loads them and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Acts at once, unlike Unity, which destroys at the end of the frame. It also calls
		/// neither OnDisable nor OnDestroy, which Unity does.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g)
			{
				foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
				g.components.ForEach(c => c.destroyed = true);
				Engine.objects.Remove(g);
			}
			if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			// Unlike Unity, which calls Awake at once, a component added while a scene builds is
			// not woken until Load finishes.
			if (!Engine.loading && c is MonoBehaviour b) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SendMessage(string method) => Engine.Send(new[] { this }, method, new object[0]);
		public void SendMessage(string method, object value) => Engine.Send(new[] { this }, method, new[] { value });
		public void BroadcastMessage(string method, object value) => Engine.Send(Family(), method, new[] { value });

		IEnumerable<GameObject> Family() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Family()));
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string method, object value) => gameObject.SendMessage(method, value);
		public void BroadcastMessage(string method, object value) => gameObject.BroadcastMessage(method, value);
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => _parent;
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}

		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awake, started;

		public bool enabled
		{
			get => on;
			set
			{
				bool was = on;
				on = value;
				// Only a change to true calls OnEnable. Setting it to false calls nothing, while
				// Unity calls OnDisable.
				if (value && !was && awake && this is MonoBehaviour b) Engine.Call(b, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		// Nothing here is invoked by name, so there is nothing to cancel.
		public void CancelInvoke() { }
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Engine
	{
		public static float step = 0.02f;
		public static bool quit;
		public static object next;
		public static Vector2? click;
		public static readonly List<string> keys = new List<string>();
		public static readonly List<string> drawn = new List<string>();
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		internal static double time;
		static int frame;
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }
		static readonly List<Routine> routines = new List<Routine>();

		public static void Load(object level)
		{
			int index = level is int i ? i : scenes.FindIndex(s => s.name == (string)level);
			next = null;
			foreach (var g in objects.ToList()) Object.Destroy(g);
			routines.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			loading = true;
			try { scenes[index].build(); } finally { loading = false; }
			foreach (var b in Live()) Wake(b);
		}

		public static void Step()
		{
			if (next != null) Load(next);
			frame++;
			time += step;
			foreach (var b in Live().Where(b => b && b.enabled && !b.started)) { b.started = true; Call(b, "Start"); }
			// FixedUpdate runs once each Step, unlike Unity, which runs it on its own fixed time
			// step, zero or more times a frame.
			Run("FixedUpdate");
			Run("Update");
			foreach (var r in routines.ToList())
				if (!r.owner) routines.Remove(r);
				else if (r.frame < frame && time >= r.until - 1e-6 && !Advance(r)) routines.Remove(r);
			drawn.Clear();
			Run("OnGUI");
			click = null;
			keys.Clear();
			if (next != null) Load(next);
		}

		public static void Wait(float seconds) { for (int n = (int)Math.Round(seconds / step); n > 0 && !quit; n--) Step(); }
		public static void Click(float x, float y) { click = new Vector2(x, y); Step(); }
		public static void Press(string key) { keys.Add(key); Step(); }

		public static IEnumerable<string> Show() => drawn.Concat(objects.SelectMany(g => g.components)
			.Where(c => c is UI.Text t && t.enabled || c is GUIText g && g.enabled)
			.Select(c => $"Text \"{(c as UI.Text)?.text ?? ((GUIText)c).text}\" on {c.name}"));

		static IEnumerable<MonoBehaviour> Live() => objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>();

		static void Run(string method)
		{
			foreach (var b in Live())
				if (b && b.enabled && b.started)
				{
					if (method == "OnGUI") GUI.Begin();
					Call(b, method);
				}
		}

		internal static void Wake(MonoBehaviour b)
		{
			Call(b, "Awake");
			b.awake = true;
			if (b.enabled) Call(b, "OnEnable");
		}

		internal static void Call(MonoBehaviour b, string method)
		{
			var key = (b.GetType(), method);
			if (!cache.TryGetValue(key, out var m)) cache[key] = m = b.GetType().GetMethod(method, Methods, Type.EmptyTypes);
			if (m != null) Invoke(b, m, null);
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) StartCoroutine(b, routine);
		}

		internal static void Send(IEnumerable<GameObject> targets, string method, object[] args)
		{
			bool received = false;
			foreach (var b in targets.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				var m = b.GetType().GetMethods(Methods).FirstOrDefault(x => x.Name == method);
				if (m == null) continue;
				received = true;
				var ps = m.GetParameters();
				if (ps.Length == 0) Invoke(b, m, null);
				else if (ps.Length == 1 && args.Length == 1 && (args[0] == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(args[0])))
					Invoke(b, m, args);
				else Debug.LogError($"Failed to call function {method} of class {b.GetType().Name}: the parameter does not fit");
			}
			if (!received) Debug.LogError($"SendMessage {method} has no receiver!");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			r.frame = frame;
			// Any yield other than WaitForSeconds resumes the next frame. A yielded IEnumerator is
			// not run and waited for, as Unity would do.
			r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
			return true;
		}
	}
}

// Stand-in for the Unity engine (not rebuilt): values, the engine's static services and the
// components that the scripts use. Physics, audio and rendering are the host's: these only hold
// state, and print what starts playing.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
		public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Time
	{
		/// <summary>
		/// Always the fixed step, unlike Unity, where it is the time the last frame took.
		/// </summary>
		public static float deltaTime => Engine.step;
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) => Engine.keys.Contains(name);
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Application
	{
		public static string absoluteURL = "", srcValue = "";
		public static bool isEditor => false;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) => Engine.next = index;
		public static void LoadLevel(string name) => Engine.next = name;
		public static void Quit() { Debug.Log("Quit"); Engine.quit = true; }
		public static void ExternalEval(string script) => Debug.Log("ExternalEval: " + script);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Kept in memory only and lost when the program ends; Unity stores these values on disk.
		/// </summary>
		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text = "", error = "";

		/// <summary>
		/// Blocks until the reply arrives, while Unity's WWW downloads in the background. On
		/// success error is an empty string, not null as in Unity.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				var response = client.GetAsync(url).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
	}

	public class TouchScreenKeyboard { }
	public class Font : Object { }
	public class Material : Object { public Color color = new Color(1, 1, 1, 1); }
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public readonly List<AudioClip> played = new List<AudioClip>();
		float _volume = 1;
		public float volume { get => _volume; set => _volume = Mathf.Clamp01(value); }
		/// <summary>
		/// isPlaying stays true until Stop is called; Unity clears it when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; PlayOneShot(clip); }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip c) { played.Add(c); Debug.Log("Playing " + c?.name + " on " + name); }
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Find(g => g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled)?.GetComponent<Camera>();

		// A plain perspective from the camera's position looking along +z, the focal length one screen height.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var d = p - transform.position;
			return new Vector3(Screen.width / 2f + d.x / d.z * Screen.height, Screen.height / 2f + d.y / d.z * Screen.height, d.z);
		}
	}

	public class Renderer : Component { public Material material = new Material(); }
	public class Collider : Component { }
	public class Canvas : Behaviour { }
	public class GUIText : Behaviour { public string text = ""; public int fontSize; }
	public class GUITexture : Behaviour { public Color color = new Color(1, 1, 1, 1); public Rect pixelInset; }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;
		/// <summary>
		/// Only changes velocity, much as Force mode would over one step. Nothing here moves the
		/// body or applies gravity, unlike Unity's physics.
		/// </summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * (Time.deltaTime / mass);
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
}

// Stand-in of the Unity engine (not the engine): time, input, application, preferences, logging,
// and the plain components (colliders, renderers, audio, GUI) that the scripts use. Nothing is
// drawn or heard: each keeps the state that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Seconds of the game clock, which runs 1/60 s a frame.</summary>
		public static float time { get { return Engine.frame / 60f; } }
		public static float deltaTime = 1 / 60f;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { UpArrow, LeftArrow, RightArrow, Escape, Home }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key; }
		public static int touchCount { get { return Engine.touches; } }
		public static Touch GetTouch(int index) { return new Touch { phase = TouchPhase.Stationary }; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>Set by the host; not Android unless it says so.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate;

		/// <summary>At the end of the frame, drops every object but the kept ones and builds scene n.</summary>
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	/// <summary>Preferences, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	/// <summary>A box of its size around its object's position.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 reach = (Size() + other.Size()) * 0.5f;
			return Math.Abs(a.x - b.x) < reach.x && Math.Abs(a.y - b.y) < reach.y && Math.Abs(a.z - b.z) < reach.z;
		}

		Vector3 Size() { return this is BoxCollider box ? box.size : Vector3.one; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Shader
	{
		public string name;

		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material
	{
		public Shader shader;
		internal Vector2 offset;

		public Material(Shader shader) { this.shader = shader; }

		public void SetTextureOffset(string propertyName, Vector2 offset) { this.offset = offset; }
	}

	public class AudioClip { }

	/// <summary>Play makes isPlaying true until Stop; so does a one-shot, as no sound ever ends here.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { isPlaying = true; }
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera mainCamera
		{
			get
			{
				foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (o.GetComponent<Camera>() != null) return o.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class GUILayoutOption { }

	/// <summary>Immediate GUI: a button is true on the frame the host clicks its caption.</summary>
	public static class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Engine.guiDrawn.Add("[" + text + "]");
			return Engine.guiClick == text;
		}

		public static void Label(string text, params GUILayoutOption[] options) { Engine.guiDrawn.Add(text); }
	}
}

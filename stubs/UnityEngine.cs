// A plain stand-in for the Unity engine, which these machines lack: only the members that the
// game's scripts and the example call. The console stands in for the renderer, the sound device
// and the handheld's indicator; the host (example/) sets the screen, the input and game time,
// and carries out scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// The loaded scene: each new Object joins it; the host empties it when a scene loads.
		public static readonly List<Object> loaded = new List<Object>();
		public string name;

		public Object() { loaded.Add(this); }

		public static Object FindObjectOfType(Type type) { return loaded.Find(type.IsInstanceOfType); }
	}

	public class Component : Object
	{
		public AudioSource audio;

		public void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly List<(MonoBehaviour target, string methodName, float due)> invokes = new List<(MonoBehaviour, string, float)>();

		public void Invoke(string methodName, float time) { invokes.Add((this, methodName, Time.time + time)); }

		// The host's side: game time passes, and each Invoke that falls due runs if its object is still loaded.
		public static void AdvanceTime(float seconds)
		{
			Time.time += seconds;
			foreach (var due in invokes.FindAll(invoke => invoke.due <= Time.time))
			{
				invokes.Remove(due);
				if (loaded.Contains(due.target))
					due.target.SendMessage(due.methodName);
			}
		}

		public void StartCoroutine(IEnumerator routine) { routine.MoveNext(); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Texture : Object
	{
		public int width;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("sound: " + clip.name + " x" + volumeScale); }
	}

	public class AudioListener
	{
		public static float volume = 1f;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
		public GUIStyle horizontalSlider;
		public GUIStyle horizontalSliderThumb;
	}

	public class GUIStyle
	{
		public int fontSize;
		public float fixedWidth;
		public float fixedHeight;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUI
	{
		public static GUISkin skin;
		public static int depth;
		// The host's side: this frame's click, in GUI pixels from the top left.
		public static (float x, float y)? click;

		public static void DrawTexture(Rect position, Texture image) { Console.WriteLine("draw: " + image.name); }

		public static bool Button(Rect position, Texture image, GUIStyle style) { return UseClick(position); }

		public static bool Button(Rect position, string text, GUIStyle style) { return UseClick(position); }

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			float y = click?.y ?? 0;
			return UseClick(position) ? topValue + (bottomValue - topValue) * (y - position.y) / position.height : value;
		}

		static bool UseClick(Rect position)
		{
			if (!(click is var (x, y) && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height))
				return false;
			click = null;
			return true;
		}
	}

	public enum KeyCode { None, Escape }

	public class Input
	{
		// The host's side: the key that goes down this frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				return prefs ??= File.Exists(path)
					? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
					: new Dictionary<string, string>();
			}
		}

		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }

		public static int GetInt(string key) { int.TryParse(GetString(key), out int value); return value; }

		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static string GetString(string key) { return Prefs.TryGetValue(key, out string value) ? value : ""; }

		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save() { File.WriteAllLines(path, Prefs.Select(pair => pair.Key + "=" + pair.Value)); }
	}

	public class Application
	{
		public static int loadedLevel;
		// The host's side: the level that LoadLevel asked for, loaded at the frame's end.
		public static int? pendingLevel;

		public static void LoadLevel(int index)
		{
			Console.WriteLine("load level " + index);
			pendingLevel = index;
		}
	}

	public class Time
	{
		public static float timeScale = 1f;
		public static float time;
	}

	public class Screen
	{
		public static int width;
		public static int height;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle activityIndicatorStyle) { style = activityIndicatorStyle; }

		public static void StartActivityIndicator() { Console.WriteLine("activity indicator started: " + style); }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}
}

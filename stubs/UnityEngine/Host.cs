// Stands in for the Unity engine's player loop: the host registers scene builders, presses keys,
// clicks and steps frames; each frame calls Start, OnMouseDown, Update and OnGUI by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Builders of the scenes that LoadScene names, in place of the scene files.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>The live objects of the loaded scene and of DontDestroyOnLoad.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		/// <summary>What GUI.DrawTexture drew in the last frame.</summary>
		public static List<(Rect rect, Texture texture)> drawn = new List<(Rect, Texture)>();

		/// <summary>The name of the scene last loaded.</summary>
		public static string loaded;

		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static string load;
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static bool click, mouse_down;
		static GameObject clicked;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The key goes down in the next frame.</summary>
		public static void Press (KeyCode key) => pressed.Add(key);

		/// <summary>A left click in the next frame, with under (or nothing) beneath the crosshair.</summary>
		public static void Click (GameObject under) { click = true; clicked = under; }

		/// <summary>Takes the object out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab (GameObject obj) { scene.Remove(obj); return obj; }

		public static void Frames (float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Frame();
		}

		public static void Frame ()
		{
			down = pressed; pressed = new HashSet<KeyCode>();
			mouse_down = click; click = false;
			var under = clicked; clicked = null;
			var all = scene.SelectMany(g => g.components).ToList();
			foreach (var c in all.Where(c => !c.started)) { c.started = true; Call(c, "Start"); }
			if (mouse_down && scene.Contains(under)) foreach (var c in under.components.ToList()) Call(c, "OnMouseDown");
			foreach (var c in all) Call(c, "Update");
			drawn.Clear();
			foreach (var c in all) Call(c, "OnGUI");
			foreach (var g in destroyed) { scene.Remove(g); kept.Remove(g); }
			destroyed.Clear();
			if (load != null)
			{
				scene.RemoveAll(g => !kept.Contains(g));
				var build = scenes[loaded = load];
				load = null;
				build();
			}
		}

		/// <summary>Empties the scene and the input, and has PlayerPrefs read from the file again.</summary>
		public static void Reset ()
		{
			scene.Clear(); kept.Clear(); destroyed.Clear(); drawn.Clear(); pressed.Clear();
			load = null; click = false;
			PlayerPrefs.values = null;
		}

		static void Call (Component c, string name)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, null);
		}
	}

	public static class Time { public const float deltaTime = 0.02f; }

	public static class Screen { public const int width = 1920; public const int height = 1080; }

	public static class Cursor { public static bool visible = true; }

	public enum KeyCode { R, Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Host.down.Contains(key);
		public static bool GetMouseButtonDown (int button) => button == 0 && Host.mouse_down;
	}

	public static class Debug { public static void Log (object message) => Console.Error.WriteLine(message); }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { public static void LoadScene (string name) => Host.load = name; }
}

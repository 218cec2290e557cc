using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program afresh for a test and finds what its scenes hold.</summary>
static class Game
{
	// The statics' first values, read before any test has changed them.
	static readonly Dictionary<FieldInfo, object> first = typeof(GameController).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	/// <summary>
	/// An empty engine and every static of the scripts at its first value, as at a new start, with
	/// PlayerPrefs read from the file (a new one unless named).
	/// </summary>
	public static void Reset (string prefs = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
		Host.Reset();
		foreach (var (field, value) in first) { field.SetValue(null, value is Array array ? array.Clone() : value); }
	}

	public static void Menu ()
	{
		Reset();
		Scenes.Start();
	}

	/// <summary>From the menu into the first map of the mode.</summary>
	public static void Play (int mode)
	{
		Menu();
		Enter(mode);
	}

	public static void Enter (int mode)
	{
		var menu = Scenes.Find<Menu_Controller>();
		menu.SetMode(mode);
		Host.Frame();
		menu.StartGame();
		Host.Frames(0.1f);
	}

	/// <summary>Into the mode's map, R, and through the countdown into the round.</summary>
	public static void Run (int mode)
	{
		Play(mode);
		Host.Press(KeyCode.R);
		Host.Frames(2.2f);
	}

	/// <summary>A left click with the target (or nothing) under the crosshair, and a frame more.</summary>
	public static void Shoot (GameObject target)
	{
		Host.Click(target);
		Host.Frames(0.04f);
	}

	public static T On<TScript, T> () where TScript : class where T : class => Host.scene.First(g => g.GetComponent<TScript>() != null).GetComponent<T>();

	public static string Text<T> () where T : class => On<T, UnityEngine.UI.Text>().text;
}

/*
 * Runs the game as a console session: after Scenes.Start, each input line becomes a command word
 * and an optional argument for Run. Run refuses a command that does not fit the loaded scene.
 * Otherwise it calls a Menu_Controller handler or queues a key or click on Host, then steps
 * frames. Show prints the screen and keeps the visible targets in targets, which click N then
 * indexes.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scenes, then takes the player's commands from standard input, one
/// a line, and steps the engine's frames; at the end of input PlayerPrefs are saved, as the
/// engine does on quitting.
/// </summary>
static class Program
{
	const string Usage = "commands: mode N, map N, difficulty N, game_sens N, cross_type N, sensitivity T, cross_size T, "
		+ "music T, volume T, apply, cancel, start, key K, click, click N, wait S, show";

	/// <summary>
	/// Set only by Show and empty until the first show, so click N is refused before one; each show
	/// renumbers the targets.
	/// </summary>
	static GameObject[] targets = new GameObject[0];

	static void Main ()
	{
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Repeated spaces give no empty words, and any word after the second is ignored, so an
			// argument cannot contain a space.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			var answer = Run(words[0], words.Length > 1 ? words[1] : null);
			if (answer != null) Console.WriteLine(answer);
		}
		PlayerPrefs.Save();
	}

	/// <summary>Does one command and steps 0.1 s of frames; says why when it does not fit.</summary>
	static string Run (string command, string arg)
	{
		var menu = Scenes.Find<Menu_Controller>();
		bool number = int.TryParse(arg, out int n);
		switch (command)
		{
			case "show":
				Show();
				return null;
			case "wait":
				// Invariant culture makes a dot the decimal separator whatever the locale. Wait
				// returns early, so it steps only its own time: wait 0.5 gives 25 frames of 0.02
				// s.
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "wait takes seconds";
				Host.Frames(seconds);
				return null;
			case "key":
				if (!Enum.TryParse(arg, true, out KeyCode key)) return "keys: " + string.Join(", ", Enum.GetNames<KeyCode>());
				Host.Press(key);
				break;
			case "click":
				if (Scenes.Find<Scene_Controller>() == null) return "click works in a map";
				// A plain click is a shot with nothing under the crosshair. Click N needs an N
				// from the last show, and a target that is gone since then gets no OnMouseDown.
				if (arg != null && !(number && n >= 0 && n < targets.Length)) return "no target " + arg + " in the last show";
				Host.Click(arg == null ? null : targets[n]);
				break;
			case "mode": case "map": case "difficulty": case "game_sens": case "cross_type":
				if (menu == null) return command + " works in the menu";
				// && binds tighter than ||, so each range applies only to its own command. Mode
				// takes 1 to 6, cross_type 0 to 4, and map an index in the current mode's row that
				// holds a name; map 2 in mode 1 needs levels[1, 2]. Difficulty and game_sens take
				// any n from 0 up.
				if (!number || n < 0 || command == "mode" && (n < 1 || n > 6) || command == "cross_type" && n > 4
					|| command == "map" && (n >= GameController.levels.GetLength(1) || GameController.levels[GameController.game_mode, n] == null))
					return "no option " + arg + " for " + command;
				if (command == "mode") menu.SetMode(n);
				if (command == "map") menu.SetLevel(n);
				if (command == "difficulty") menu.SetDifficulty(n);
				if (command == "game_sens") menu.SetGameSens(n);
				if (command == "cross_type") menu.SetCrossType(n);
				break;
			case "sensitivity": case "cross_size": case "music": case "volume":
				if (menu == null) return command + " works in the menu";
				if (arg == null) return command + " takes a text";
				// Scenes.Menu names each field's object after its command, and First throws if no
				// object has that name. The field holds the text while focused for one frame
				// before the handler runs, as when the player types.
				var field = Host.scene.First(g => g.name == command).GetComponent<InputField>();
				field.isFocused = true;
				field.text = arg;
				Host.Frame();
				if (command == "sensitivity") menu.SetSensitivity(arg);
				if (command == "cross_size") menu.SetCrossSize(arg);
				if (command == "music") menu.SetMusicVolume(arg);
				if (command == "volume") menu.SetGameVolume(arg);
				field.isFocused = false;
				break;
			case "apply": case "cancel": case "start":
				if (menu == null) return command + " works in the menu";
				if (command == "apply") menu.Apply();
				if (command == "cancel") menu.Cancel();
				if (command == "start") menu.StartGame();
				break;
			default:
				return Usage;
		}
		// Every other accepted command then steps 0.1 s, five frames of 0.02 s, so a requested
		// load ends and the new objects have started.
		Host.Frames(0.1f);
		return null;
	}

	/// <summary>What the screen shows now; the targets are numbered for click N.</summary>
	static void Show ()
	{
		Console.WriteLine("scene: " + Host.loaded);
		foreach (var g in Host.scene)
		{
			var text = g.GetComponent<Text>();
			if (text != null && !string.IsNullOrEmpty(text.text) && Visible(g.transform)) Console.WriteLine(g.name + ": " + text.text);
			var field = g.GetComponent<InputField>();
			if (field != null) Console.WriteLine(g.name + " field: " + field.text);
			var dropdown = g.GetComponent<Dropdown>();
			if (dropdown != null) Console.WriteLine(g.name + " dropdown: " + dropdown.value);
			var image = g.GetComponent<Image>();
			var size = (g.transform as RectTransform)?.sizeDelta ?? new Vector2();
			if (image != null) Console.WriteLine(image.enabled ? FormattableString.Invariant($"preview: {image.sprite.name} {size.x:0.#}x{size.y:0.#}") : "preview: hidden");
		}
		foreach (var (rect, texture) in Host.drawn)
			Console.WriteLine(FormattableString.Invariant($"crosshair: {texture.name} {rect.width:0.#}x{rect.height:0.#} at ({rect.x:0.#}, {rect.y:0.#})"));
		targets = Scenes.Shown();
		for (int i = 0; i < targets.Length; i++) Console.WriteLine("target " + i + ": " + targets[i].transform.position);
	}

	/// <summary>
	/// Hidden when the object or any ancestor has a CanvasGroup at alpha 0; a missing CanvasGroup
	/// counts as 1. For example, a text under a start_panel at alpha 0 is hidden.
	/// </summary>
	static bool Visible (Transform t) => t == null || (t.GetComponent<CanvasGroup>()?.alpha ?? 1) > 0 && Visible(t.parent);
}

/*
 * Builds each scene's objects in code and keys the builders in Host.scenes by the names that
 * LoadScene receives. Start must load the menu and run its frames before it reads
 * GameController.levels to register Map under each level name of modes 1 to 6. Map chooses by mode
 * which targets are live and which are kept out of the scene as originals for copying. Find and
 * Shown read the live objects for Program.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that each scene of the project holds, as the engine would load them
/// from its scene files, and registers the builders under the scene names.
/// </summary>
public static class Scenes
{
	/// <summary>Registers the menu, loads it and, once GameController has filled its table, every map.</summary>
	public static void Start ()
	{
		Host.scenes["main_menu"] = Menu;
		SceneManager.LoadScene("main_menu");
		// The first frame runs the requested load and builds the menu at its end; the second runs
		// Start on the new components.
		Host.Frame();
		Host.Frame();
		for (int mode = 1; mode <= 6; mode++)
		{
			// One copy per iteration: otherwise every lambda would share mode and see 7 once the
			// loop ends.
			int m = mode;
			// Scans a row until its first null, so each mode's row must hold a null after its last
			// name.
			for (int i = 0; GameController.levels[m, i] != null; i++) { Host.scenes[GameController.levels[m, i]] = () => Map(m); }
		}
	}

	public static void Menu ()
	{
		var controller = new GameObject("GameController") { tag = "Game_Controller" };
		controller.AddComponent<AudioSource>();
		controller.AddComponent<GameController>().music_track = new AudioClip { name = "music_track" };
		new GameObject("Menu").AddComponent<Menu_Controller>();
		// Each object is named after the Program command that edits it, so Run finds the input
		// fields by name.
		Field<Dropdown, LevelSelect_controller>("map");
		Field<Dropdown, DifficultyField_cotroller>("difficulty");
		Field<Dropdown, GameSens_controller>("game_sens");
		Field<Dropdown, CrossType_Controller>("cross_type");
		Field<InputField, SensField_Controller>("sensitivity");
		Field<InputField, CrossSize_Controller>("cross_size");
		Field<InputField, MusicField_Controller1>("music");
		Field<InputField, GameField_Controller>("volume");
		var canvas = new GameObject("Canvas");
		// The preview is parented to this canvas, so its lossyScale is half its own scale.
		canvas.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		var preview = new GameObject("CrossAirPreview");
		preview.AddComponent<RectTransform>().parent = canvas.transform;
		preview.AddComponent<Image>();
		var p = preview.AddComponent<CrossAirPreview>();
		p.crosshair = new Sprite { name = "crosshair" };
		p.crosshair_1 = new Sprite { name = "crosshair_1" };
		p.crosshair_2 = new Sprite { name = "crosshair_2" };
		p.crosshair_3 = new Sprite { name = "crosshair_3" };
	}

	public static void Map (int mode)
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 1.5f, 0);
		player.AddComponent<Shoot_Controller>();
		var cross = player.AddComponent<CroshAir>();
		cross.crosshair = new Texture2D { name = "crosshair" };
		cross.crosshair_1 = new Texture2D { name = "crosshair_1" };
		cross.crosshair_2 = new Texture2D { name = "crosshair_2" };
		cross.crosshair_3 = new Texture2D { name = "crosshair_3" };
		var controller = new GameObject("Scene_Controller");
		controller.AddComponent<AudioSource>();
		var scene = controller.AddComponent<Scene_Controller>();
		scene.game_start_sound = new AudioClip { name = "game_start" };
		// Mode 1 places five targets, modes 2 and 4 one, and the others none. The index i from 0
		// to 4 gives x of -8, -4, 0, 4 and 8, at height 2 and depth 15.
		for (int i = 0; i < (mode == 1 ? 5 : mode == 2 || mode == 4 ? 1 : 0); i++) { Target(new Vector3(4 * i - 8, 2, 15)); }
		if (mode == 3)
		{
			scene.WayHolder = new GameObject[5];
			// Mode 3 builds five targets with heights alternating between 1 and 2, and takes each
			// out of the scene, so WayHolder holds originals to copy rather than live targets.
			for (int i = 0; i < 5; i++) { scene.WayHolder[i] = Host.Prefab(Target(new Vector3(4 * i - 8, 1 + i % 2, 12))); }
		}
		// Modes 5 and 6 keep one target at the origin as the original; target_controller.Start
		// moves each copy to a random spot.
		if (mode == 5) { scene.classic_target = Host.Prefab(Target(Vector3.zero)).transform; }
		if (mode == 6) { scene.fa_target = Host.Prefab(Target(Vector3.zero)).transform; }
		new GameObject("Score_Controller").AddComponent<Score_Controller>();
		Text<Info_Hits>(null);
		Text<Info_Miss>(null);
		Text<Info_Time>(null);
		if (mode == 5)
		{
			Text<classic_level_text>(null);
			Text<classic_lives_text>(null);
		}
		// The prompt's text sits under its panel, so Program.Visible hides the text when
		// start_time_control sets the panel's alpha to 0.
		Text<start_time_text>(Panel<start_time_control>("start_panel"));
		var score = Panel<Score_UI_control>("score_panel");
		Text<Score_Shots>(score);
		Text<Score_Hits>(score);
		Text<Score_Misses>(score);
		Text<Score_Accuracy>(score);
		Text<Score_Avg_To_Hit>(score);
		Text<Score_Score>(score);
		Text<Score_BestScore>(score);
	}

	/// <summary>The first component of that type in the scene, or null.</summary>
	public static T Find<T> () where T : class => Host.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

	/// <summary>The targets shown now.</summary>
	public static GameObject[] Shown () => Host.scene.Where(g => g.tag == "Target" && g.GetComponent<Renderer>().enabled).ToArray();

	/// <summary>
	/// Shown selects objects by the Target tag and reads the Renderer's enabled, so every target
	/// needs both.
	/// </summary>
	static GameObject Target (Vector3 position)
	{
		var target = new GameObject("target") { tag = "Target" };
		target.transform.position = position;
		target.AddComponent<Renderer>();
		target.AddComponent<target_controller>();
		target.AddComponent<rotate_to_player>();
		return target;
	}

	static void Field<TField, TController> (string name) where TField : Component, new() where TController : Component, new()
	{
		var field = new GameObject(name);
		field.AddComponent<TField>();
		field.AddComponent<TController>();
	}

	static Transform Panel<T> (string name) where T : Component, new()
	{
		var panel = new GameObject(name);
		panel.AddComponent<CanvasGroup>();
		panel.AddComponent<T>();
		return panel.transform;
	}

	/// <summary>
	/// The object takes the component's type name, which Show prints before the text; a null parent
	/// keeps it at the top level.
	/// </summary>
	static void Text<T> (Transform parent) where T : Component, new()
	{
		var text = new GameObject(typeof(T).Name);
		text.transform.parent = parent;
		text.AddComponent<Text>();
		text.AddComponent<T>();
	}
}

/*
 * Checks the main menu's scripts through the Game helpers. Each test rebuilds the engine and
 * statics, loads the menu, then drives Menu_Controller or writes the static tmp_ and cur_ option
 * fields directly. It lets frames pass through Host and reads back PlayerPrefs, GameController
 * statics and the UI components. A restart that keeps saved data is made by calling Game.Reset
 * with the same PlayerPrefs file, so anything written before Scenes.Start is what the controller
 * loads.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void First_start_writes_the_defaults_fills_the_table_and_keeps_one_controller ()
	{
		Game.Menu();
		Assert.Equal(0, PlayerPrefs.GetInt("saved_game_sens"));
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("saved_sensitivity"));
		Assert.True(PlayerPrefs.HasKey("saved_musvolume"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("saved_gamevolume"));
		Assert.True(PlayerPrefs.HasKey("saved_cross_type"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("saved_cross_size"));
		// levels is indexed by mode first, then map: mode 1, map 2 is the level SetMode(1) and
		// SetLevel(2) choose below.
		Assert.Equal("box_long_simple", GameController.levels[1, 2]);
		Assert.Equal("hall_fastaim", GameController.levels[6, 0]);

		var first = GameObject.FindGameObjectWithTag("Game_Controller");
		// Reloading the menu must leave the first controller as the only one, so a second copy
		// from the scene is not kept.
		SceneManager.LoadScene("main_menu");
		Host.Frames(0.1f);
		Assert.Equal(new[] { first }, GameObject.FindGameObjectsWithTag("Game_Controller"));
	}

	[Fact]
	public void Saved_options_are_loaded_into_cur_and_tmp ()
	{
		Game.Reset();
		// Prefs are written after Reset but before Scenes.Start, so the controller reads these
		// instead of writing defaults.
		PlayerPrefs.SetInt("saved_game_sens", 2);
		PlayerPrefs.SetFloat("saved_sensitivity", 1.5f);
		PlayerPrefs.SetFloat("saved_musvolume", 0.3f);
		PlayerPrefs.SetFloat("saved_gamevolume", 0.4f);
		PlayerPrefs.SetInt("saved_cross_type", 3);
		PlayerPrefs.SetFloat("saved_cross_size", 0.8f);
		Scenes.Start();
		Assert.Equal((2, 2), (GameController.cur_game_sens, GameController.tmp_game_sens));
		Assert.Equal((1.5f, 1.5f), (GameController.cur_sensitivity, GameController.tmp_sensitivity));
		Assert.Equal((0.3f, 0.3f), (GameController.cur_musvolume, GameController.tmp_musvolume));
		Assert.Equal((0.4f, 0.4f), (GameController.cur_gamevolume, GameController.tmp_gamevolume));
		Assert.Equal((3, 3), (GameController.cur_cross_type, GameController.tmp_cross_type));
		Assert.Equal((0.8f, 0.8f), (GameController.cur_cross_size, GameController.tmp_cross_size));
	}

	[Fact]
	public void The_menu_chooses_map_and_difficulty_and_a_new_mode_resets_them_and_names_the_best_score ()
	{
		Game.Menu();
		var menu = Scenes.Find<Menu_Controller>();
		menu.SetMode(1);
		Host.Frame();
		menu.SetLevel(2);
		menu.SetDifficulty(3);
		Host.Frame();
		// save_name is the level name followed by mode and difficulty: mode 1, difficulty 3 gives
		// box_long_simple13.
		Assert.Equal(("box_long_simple", "box_long_simple13"), (GameController.level_name, GameController.save_name));
		// A new mode puts difficulty back to 1 and old_level to 0, so mode 3 gives
		// b_plant_penta31.
		menu.SetMode(3);
		Host.Frame();
		Assert.Equal("b_plant_penta", GameController.level_name);
		Assert.Equal((1, 0), (GameController.difficulty, GameController.old_level));
		Assert.Equal("b_plant_penta31", GameController.save_name);
	}

	[Fact]
	public void Options_typed_and_applied_are_saved_and_loaded_at_the_next_start_and_cancel_restores_them ()
	{
		Game.Menu();
		var menu = Scenes.Find<Menu_Controller>();
		menu.SetSensitivity("4.5");
		// Text that does not parse as a number leaves tmp_cross_size at its default 0.5.
		menu.SetCrossSize("big");
		menu.SetMusicVolume("0.25");
		menu.SetGameVolume("0.5");
		menu.SetGameSens(1);
		menu.SetCrossType(3);
		Assert.Equal(0.5f, GameController.tmp_cross_size);
		menu.Apply();
		// Cancel after Apply brings tmp back to the applied 4.5 and drops the unapplied "1".
		menu.SetSensitivity("1");
		menu.Cancel();
		Assert.Equal(4.5f, GameController.tmp_sensitivity);
		Host.Frame();
		Assert.Equal(0.25f, Game.On<GameController, AudioSource>().volume);

		// Same prefs file, fresh statics: what Apply saved must come back at the next start.
		Game.Reset(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"));
		Scenes.Start();
		Assert.Equal((4.5f, 4.5f), (GameController.cur_sensitivity, GameController.tmp_sensitivity));
		Assert.Equal((0.25f, 0.5f, 0.5f), (GameController.tmp_musvolume, GameController.tmp_gamevolume, GameController.tmp_cross_size));
		Assert.Equal((1, 3), (GameController.tmp_game_sens, GameController.tmp_cross_type));
	}

	[Fact]
	public void Start_loads_the_chosen_map_and_Escape_there_brings_back_the_menu_with_a_fresh_controller ()
	{
		Game.Play(2);
		var controller = GameObject.FindGameObjectWithTag("Game_Controller");
		Assert.Equal("hall_strafing", Host.loaded);
		Assert.NotNull(controller);
		Assert.False(Cursor.visible);
		Host.Press(KeyCode.Escape);
		Host.Frames(0.1f);
		Assert.Equal("main_menu", Host.loaded);
		Assert.True(Cursor.visible);
		Assert.NotSame(controller, Assert.Single(GameObject.FindGameObjectsWithTag("Game_Controller")));
	}

	[Fact]
	public void Fields_show_the_tmp_values_but_a_field_being_edited_and_music_follows_the_saved_volume ()
	{
		Game.Menu();
		GameController.tmp_sensitivity = 3.5f;
		GameController.tmp_cross_type = 2;
		GameController.tmp_musvolume = 0.9f;
		// A focused field keeps what is being typed, while the unfocused fields are refilled from
		// tmp each frame.
		Game.On<CrossSize_Controller, InputField>().isFocused = true;
		Game.On<CrossSize_Controller, InputField>().text = "0.";
		// Music volume follows the saved 0.4, not tmp_musvolume's 0.9.
		PlayerPrefs.SetFloat("saved_musvolume", 0.4f);
		Host.Frame();
		Assert.Equal(3.5f.ToString(), Game.On<SensField_Controller, InputField>().text);
		Assert.Equal(2, Game.On<CrossType_Controller, Dropdown>().value);
		Assert.Equal("0.", Game.On<CrossSize_Controller, InputField>().text);
		Assert.Equal(0.4f, Game.On<GameController, AudioSource>().volume);
	}

	[Fact]
	public void Preview_shows_the_chosen_sprite_sized_from_the_screen_whatever_the_parent_scale ()
	{
		Game.Menu();
		GameController.tmp_cross_type = 2;
		GameController.tmp_cross_size = 0.5f;
		Host.Frames(1);
		var image = Scenes.Find<Image>();
		Assert.Equal(("crosshair_2", true), (image.sprite.name, image.enabled));
		// At cross size 0.5 the preview is 36 wide, the same width RoundTests sees drawn at the
		// default size.
		Assert.Equal(36, (image.transform as RectTransform).sizeDelta.x, 3);
		Assert.Equal(1, image.transform.lossyScale.y, 3);
		// Doubling the parent's scale still leaves a lossy scale of 1, so the preview cancels out
		// its parent's scale.
		image.transform.parent.localScale = new Vector3(2, 2, 2);
		Host.Frames(0.1f);
		Assert.Equal(1, image.transform.lossyScale.y, 3);
		// Type 4 leaves the preview image disabled.
		GameController.tmp_cross_type = 4;
		Host.Frame();
		Assert.False(image.enabled);
	}
}

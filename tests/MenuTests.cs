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
		Assert.Equal("box_long_simple", GameController.levels[1, 2]);
		Assert.Equal("hall_fastaim", GameController.levels[6, 0]);

		var first = GameObject.FindGameObjectWithTag("Game_Controller");
		SceneManager.LoadScene("main_menu");
		Host.Frames(0.1f);
		Assert.Equal(new[] { first }, GameObject.FindGameObjectsWithTag("Game_Controller"));
	}

	[Fact]
	public void Saved_options_are_loaded_into_cur_and_tmp ()
	{
		Game.Reset();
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
	public void A_new_mode_resets_map_and_difficulty_and_names_the_best_score ()
	{
		Game.Menu();
		GameController.difficulty = 3;
		GameController.old_level = 2;
		GameController.game_mode = 3;
		Host.Frame();
		Assert.Equal("b_plant_penta", GameController.level_name);
		Assert.Equal((1, 0), (GameController.difficulty, GameController.old_level));
		Assert.Equal("b_plant_penta31", GameController.save_name);
	}

	[Fact]
	public void Fields_show_the_tmp_values_but_a_field_being_edited_and_music_follows_the_saved_volume ()
	{
		Game.Menu();
		GameController.tmp_sensitivity = 3.5f;
		GameController.tmp_cross_type = 2;
		GameController.tmp_musvolume = 0.9f;
		Game.On<CrossSize_Controller, InputField>().isFocused = true;
		Game.On<CrossSize_Controller, InputField>().text = "0.";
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
		var image = Game.Find<Image>();
		Assert.Equal(("crosshair_2", true), (image.sprite.name, image.enabled));
		Assert.Equal(36, (image.transform as RectTransform).sizeDelta.x, 3);
		Assert.Equal(1, image.transform.lossyScale.y, 3);
		GameController.tmp_cross_type = 4;
		Host.Frame();
		Assert.False(image.enabled);
	}
}

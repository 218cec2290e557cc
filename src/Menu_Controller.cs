using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main menu's handler: the menu's buttons, dropdowns and fields call these methods, which
/// write GameController's choices and tmp_ options; apply saves them, start loads the map.
/// </summary>
public class Menu_Controller : MonoBehaviour 
{
	// Mode buttons, 1 to 6; GameController.Update then resets map and difficulty.
	public void SetMode (int mode)
	{
		GameController.game_mode = mode;
	}
	
	// Map dropdown: the index into the mode's row of the table.
	public void SetLevel (int index)
	{
		GameController.old_level = index;
		GameController.level_name = GameController.levels[GameController.game_mode, index];
	}
	
	public void SetDifficulty (int value)
	{
		GameController.difficulty = value;
	}
	
	public void SetGameSens (int value)
	{
		GameController.tmp_game_sens = value;
	}
	
	public void SetCrossType (int value)
	{
		GameController.tmp_cross_type = value;
	}
	
	// The option fields, at the end of an edit; a text that is not a number leaves the value, and
	// the field's controller shows it again.
	public void SetSensitivity (string text)
	{
		GameController.tmp_sensitivity = Parse(text, GameController.tmp_sensitivity);
	}
	
	public void SetCrossSize (string text)
	{
		GameController.tmp_cross_size = Parse(text, GameController.tmp_cross_size);
	}
	
	public void SetMusicVolume (string text)
	{
		GameController.tmp_musvolume = Parse(text, GameController.tmp_musvolume);
	}
	
	public void SetGameVolume (string text)
	{
		GameController.tmp_gamevolume = Parse(text, GameController.tmp_gamevolume);
	}
	
	// Saves the options under the keys that GameController.Start reads.
	public void Apply ()
	{
		GameController.cur_game_sens = GameController.tmp_game_sens;
		GameController.cur_sensitivity = GameController.tmp_sensitivity;
		GameController.cur_musvolume = GameController.tmp_musvolume;
		GameController.cur_gamevolume = GameController.tmp_gamevolume;
		GameController.cur_cross_type = GameController.tmp_cross_type;
		GameController.cur_cross_size = GameController.tmp_cross_size;
		
		PlayerPrefs.SetInt("saved_game_sens", GameController.cur_game_sens);
		PlayerPrefs.SetFloat("saved_sensitivity", GameController.cur_sensitivity);
		PlayerPrefs.SetFloat("saved_musvolume", GameController.cur_musvolume);
		PlayerPrefs.SetFloat("saved_gamevolume", GameController.cur_gamevolume);
		PlayerPrefs.SetInt("saved_cross_type", GameController.cur_cross_type);
		PlayerPrefs.SetFloat("saved_cross_size", GameController.cur_cross_size);
		PlayerPrefs.Save();
	}
	
	public void Cancel ()
	{
		GameController.tmp_game_sens = GameController.cur_game_sens;
		GameController.tmp_sensitivity = GameController.cur_sensitivity;
		GameController.tmp_musvolume = GameController.cur_musvolume;
		GameController.tmp_gamevolume = GameController.cur_gamevolume;
		GameController.tmp_cross_type = GameController.cur_cross_type;
		GameController.tmp_cross_size = GameController.cur_cross_size;
	}
	
	// The start button; Scene_Controller shows the cursor again on Escape.
	public void StartGame ()
	{
		Cursor.visible = false;
		SceneManager.LoadScene(GameController.level_name);
	}
	
	float Parse (string text, float old)
	{
		float value;
		return float.TryParse(text, out value) ? value : old;
	}
}

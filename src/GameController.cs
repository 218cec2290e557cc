/*
 * Holds the game-wide settings and the current mode choice in static fields, loads them from
 * PlayerPrefs in Start, and keeps its object alive across scene loads. Each setting has a tmp copy
 * and a cur copy: both take the saved value when the key exists, and otherwise the default is
 * written to PlayerPrefs. Each frame it resets the level and difficulty when game_mode changes,
 * applies the saved music volume and rebuilds save_name, the key Score_Controller uses for the
 * best score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour 
{
	public static int difficulty = 1;
	public static int game_mode = 5;
	public static int old_game_mode = 5; 
	public static int old_level = 0;
	
	public static string level_name = "hall_classic";
	
	/// <summary>
	/// The row is the game mode and the column is the level index. Start fills rows 1 to 6, and
	/// every other cell stays null.
	/// </summary>
	public static string[, ] levels = new string[20,20];
	
	
	
	public static string save_name;
	
	public static int options_mode = 5;
	
	public static int tmp_game_sens = 0;
	public static int cur_game_sens = 0;
	
	public static float tmp_sensitivity = 2.5f;
	public static float cur_sensitivity = 2.5f;

	public static float tmp_musvolume = 0f;
	public static float cur_musvolume = 0f;
	
	public static float tmp_gamevolume = 0.7f;
	public static float cur_gamevolume = 0.7f;
	
	
	public static int tmp_cross_type = 0;
	public static int cur_cross_type = 0;
	
	public static float tmp_cross_size = 0.5f;
	public static float cur_cross_size = 0.5f;
	
	
	



	public AudioClip music_track;
	
	private AudioSource game_music;
	public static float music_volume = 0;
	
	void Start ()
	{
		game_music = GetComponent<AudioSource>();
		
		// Destroy takes effect at the end of the frame, so a duplicate still runs the rest of
		// Start, including the PlayerPrefs reads and the reset of Scene_Controller state.
		if (GameObject.FindGameObjectsWithTag ("Game_Controller").Length > 1) 
		{
			Destroy (gameObject);
		}
		
		//Игровая чувствительность
		if (PlayerPrefs.HasKey("saved_game_sens"))
		{
			cur_game_sens = PlayerPrefs.GetInt("saved_game_sens");
			tmp_game_sens = cur_game_sens;
		}
		else
		{
			PlayerPrefs.SetInt("saved_game_sens", 0);
		}
		
		
		//Чувствительность мыши
		if(PlayerPrefs.HasKey("saved_sensitivity"))
		{
			cur_sensitivity = PlayerPrefs.GetFloat("saved_sensitivity");
			tmp_sensitivity = cur_sensitivity;
		}
		else
		{
			PlayerPrefs.SetFloat("saved_sensitivity", 2.5f);
		}
		
		
		//Громкость музыки
		if(PlayerPrefs.HasKey("saved_musvolume"))
		{
			cur_musvolume = PlayerPrefs.GetFloat("saved_musvolume");
			tmp_musvolume = cur_musvolume;
		}
		else
		{
			PlayerPrefs.SetFloat("saved_musvolume", 0f);
		}
		
		
		//Громкость игровых эффектов
		if(PlayerPrefs.HasKey("saved_gamevolume"))
		{
			cur_gamevolume = PlayerPrefs.GetFloat("saved_gamevolume");
			tmp_gamevolume = cur_gamevolume;
		}
		else
		{
			PlayerPrefs.SetFloat("saved_gamevolume", 0.7f);
		}
		
		//Игровой прицел - тип
		if(PlayerPrefs.HasKey("saved_cross_type"))
		{
			cur_cross_type = PlayerPrefs.GetInt("saved_cross_type");
			tmp_cross_type = cur_cross_type;
		}
		else
		{
			PlayerPrefs.SetInt("saved_cross_type", 0);
		}

		//Игровой прицел - размер
		if(PlayerPrefs.HasKey("saved_cross_size"))
		{
			cur_cross_size = PlayerPrefs.GetFloat("saved_cross_size");
			tmp_cross_size = cur_cross_size;
		}
		else
		{
			PlayerPrefs.SetFloat("saved_cross_size", 0.5f);
		}
		
		
		//Строка режим 1
		levels[1,0] = "a_plant_simple";
		levels[1,1] = "b_plant_simple";
		levels[1,2] = "box_long_simple";
		
		//Строка режим 2
		levels[2,0] = "hall_strafing";
		
		//Строка режим 3
		levels[3,0] = "b_plant_penta";
		levels[3,1] = "a_plant_penta";
		levels[3,2] = "box_long_penta";
		
		//Строка режим 4
		levels[4,0] = "hall_reflex";
		
		//Строка режим 5
		levels[5,0] = "hall_classic";
		
		//Строка режим 6
		levels[6,0] = "hall_fastaim";


		Scene_Controller.game_end = 0;
		Scene_Controller.start_event = 0;
		Scene_Controller.game_start = 0;


		DontDestroyOnLoad (gameObject);
	}

	void Update()
	{
		
		//Если игровой режи изменился сбрасываем выбор карт и сложности
		if(old_game_mode != game_mode) 
		{
			// A mode change selects that mode's first level (mode 3 gives b_plant_penta), and
			// old_level 0 puts LevelSelect_controller's dropdown on its first entry.
			level_name = levels[game_mode, 0];
			difficulty = 1; 
			old_level = 0;
			
			old_game_mode = game_mode;
		}
		
		
		//Применяем сохранённую громкость музыки
		music_volume = PlayerPrefs.GetFloat("saved_musvolume");
		// The volume is read from PlayerPrefs every frame, not from cur_musvolume, so only a saved
		// value changes what plays.
		game_music.volume = music_volume;
		
		// hall_classic, mode 5 and difficulty 1 give the key hall_classic51.
		save_name = level_name + game_mode + difficulty; 
	}
}

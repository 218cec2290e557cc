/*
 * Runs the training round for the mode chosen in GameController: each frame Update calls one
 * per-mode routine. Every routine follows the same sequence held in static ints. Pressing R arms a
 * countdown (start_event); when it reaches zero, game_start is set, real_time gets round_time and
 * Score_Controller.restart is raised. When the round clock or a mode rule runs out, game_end is
 * set. Score_Controller and CroshAir read these statics to drive the HUD.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene_Controller : MonoBehaviour {
	
	public AudioClip game_start_sound;
	private AudioSource game_sounds;
	
	private GameObject live_target;
	
	public static int canshoot = 1;
	
	/// <summary>
	/// A public request flag. Each per-mode routine that checks it acts on live_targetScript and
	/// then sets it back to 0.
	/// </summary>
	public static int need_update_target = 0;
	private GameObject[] target;
	
	
	public static float start_timer = 2.0f;
	private float live_targets;
	public static int start_event = 0;
	

	public static int game_start = 0;
	public static int game_end = 0;
	
	public static float start_real_time;
	public static float real_time;
	public static float round_time = 180.0f;
	
	
	public target_controller live_targetScript;
	private int target_num_new;
	private int target_num_old;
	
//===Penta Zone===================================================

	public static int game_mode = 6;
	
	/// <summary>
	/// The prefabs for Penta waves, one per slot. PentaTraining shuffles this array in place, so
	/// the order changes from wave to wave.
	/// </summary>
	public GameObject[] WayHolder;
	
	public static int ammo = 7;
	
	private int var_targets;
	private float spawn_timer;
	private float spawn_time = 2.0f;
	private int spawn_randomed;
	
	/// <summary>
	/// Set to 1 while a Penta wave still has targets to spawn, and to 0 once every WayHolder slot
	/// has a live target.
	/// </summary>
	private int need_spawn = 1;
	private float spawn_delay;
	
//================================================================
	
//===Classic Zone===================================================
	public static int lives = 5;
	/// <summary>
	/// Classic level from 0 to 11. It sets how many targets stay on the field and is shown to the
	/// player as train_level + 1.
	/// </summary>
	public static int train_level = 0;
	
	private int old_level;
	
	
	private float level_timer = 15.0f;


	public Transform classic_target;
	
//================================================================	
	
//===FastAim Zone==================================================

	private int fa_target_max = 10;
	
	private int fa_target_summ;
	private float fa_new_timer = 0.5f;
	private float fa_cur_timer;
	
	public Transform fa_target;

//=================================================================

//=================================================================

	public GameObject fps_sens_object;
	private float sound_volume;
	
	/// <summary>
	/// Start assigns live_targetScript only when Target-tagged objects exist. Simple, Strafing and
	/// Reflex use it without a check, so their scenes need such an object with a target_controller.
	/// </summary>
	void Start ()
	{

		game_sounds = GetComponent<AudioSource>();

		
		game_mode = GameController.game_mode;
		
		canshoot = 1; 
		
		lives = 5;
		train_level = 0;
		
		//Сбрасываем флаг обновления цели
		need_update_target = 0;
		
		//Задаем живую цель
		if (GameObject.FindGameObjectsWithTag ("Target").Length > 0) //если на холсте есть объекты с тагом Цель
		{
			target = GameObject.FindGameObjectsWithTag ("Target"); //присваениваем массиву цели все подходящие объекты
			target_num_new = Random.Range (0, target.Length); //Случайно выбираем целевой объект из массива доступных
			live_target = target[target_num_new]; //Присваиваем живой цели случайно выбранный объект из массива целевых
			live_targetScript = live_target.GetComponent<target_controller>(); //Присваиваем скрипт целевого объекта
		}


		sound_volume = PlayerPrefs.GetFloat("saved_gamevolume");
	}  
	
		
	
	
	void Update ()
	{
		
		// Escape clears every shared round flag and asks Score_Controller to zero its counters
		// before the menu scene loads.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Cursor.visible = true;
			
			game_start = 0;
			game_end = 0;
			Score_Controller.restart = 1;
			start_event = 0;
			need_update_target = 0;
			canshoot = 1;
			
			// This object would otherwise survive scene loads through DontDestroyOnLoad.
			Destroy(GameObject.FindGameObjectWithTag ("Game_Controller"), 0);
			SceneManager.LoadScene("main_menu");
		}
		
		
		if(game_mode != GameController.game_mode)
		{
			game_mode = GameController.game_mode;
			canshoot = 1;
		}

			
		// Only one routine runs per frame, and a mode outside 1 to 6 runs none.
		if (game_mode == 1) { SimpleTraining();}
		if (game_mode == 2) { StrafingTraining();}
		if (game_mode == 3) { PentaTraining();}
		if (game_mode == 4) { ReflexTraining();}
		if (game_mode == 5) { ClassicTraining();}
		if (game_mode == 6) { FastAimTraining();}
		
	}
	
	
	/// <summary>
	/// Only one Target-tagged object is active at a time. Each update request moves the active
	/// state to a different, randomly chosen one.
	/// </summary>
	void SimpleTraining ()
	{     
		//Если Есть апдейт цели
		if (need_update_target == 1) 
		{       
			live_targetScript.is_active = 0;
			
			target_num_old = target_num_new;
			target_num_new = Random.Range (0, target.Length);
			// Rerolls until a different index comes up; a lone target is picked again.
			while (target_num_old == target_num_new && target.Length > 1)   //Далее следует рандомайзер, задача которого - не спаунить цель в том же месте что и последний раз
			{                                          
				target_num_new = Random.Range (0, target.Length);                              
			}
			
			live_target = target[target_num_new];		//Присваиваем живой цвели случайно выбранный объект из массива целевых
			live_targetScript = live_target.GetComponent<target_controller>();      //Единожды получаем скрипт этого объекта
			live_targetScript.is_active = 1;
			need_update_target = 0;
		} 
		
		
		if(Input.GetKeyDown(KeyCode.R))       
		{
			start_real_time = start_timer;
			start_event = 1;
		}
		
		
		
		
		if (start_event == 1) //начать приготовиться
		{       
			
			if (start_real_time <= 0.0f)
			{
				// The update step sits above this block, so the first target turns active on the
				// next frame.
				need_update_target = 1;
				
				real_time = round_time;
				Score_Controller.restart = 1;
				
				game_end = 0;
				game_start = 1;
				start_event = 0;
				
				game_sounds.PlayOneShot(game_start_sound, sound_volume);
			}
			else
			{
				start_real_time -= Time.deltaTime;
				live_targetScript.is_active = 0;
			}
		}
		
		
		//Если игра на холсте играется цель активна времмя игры уменьшается 
		if (game_start == 1)
		{	
			// Once real_time passes zero it is clamped to 0 and game_end is set, which
			// Score_Controller shows as the result screen.
			if (real_time > 0)  {real_time -= Time.deltaTime;}  
			else{ real_time = 0; game_end = 1; game_start = 0; }
		}
		
		
		//Когда игра заканчивается цель пропадает
		if (game_end == 1)
		{
			live_targetScript.is_active = 0;
		}
	}
	
	
	
	/// <summary>
	/// Strafing keeps the same live target for the whole round. An update request only sets
	/// is_impact on it, and the countdown keeps it inactive until the round starts.
	/// </summary>
	void StrafingTraining ()
	{
		
		//Если есть апдейт цели отдаем скрипту команду двигаться 
		if (need_update_target == 1) 
		{   
			live_targetScript.is_impact = 1;
			need_update_target = 0;
		} 
		
		
		
		//Отдаем команду начать подготовку к игре
		if(Input.GetKeyDown(KeyCode.R))       
		{
			start_real_time = start_timer;
			start_event = 1;
		}
		
		
		
		
		if (start_event == 1) //начать приготовиться
		{       
			if (start_real_time <= 0.0f)
			{
				real_time = round_time;
				Score_Controller.restart = 1;
				
				game_end = 0;
				game_start = 1;
				live_targetScript.is_active = 1;
				start_event = 0;
				
				game_sounds.PlayOneShot(game_start_sound, sound_volume);
			}
			else
			{
				start_real_time -= Time.deltaTime;
				live_targetScript.is_active = 0;
			}
		}
		
		
		//Если игра на холсте играется цель активна времмя игры уменьшается 
		if (game_start == 1)
		{	
			if (real_time > 0)  {real_time -= Time.deltaTime;}  
			else{ real_time = 0; game_end = 1; game_start = 0; }
		}
		
		
		//Когда игра заканчивается цель пропадает
		if (game_end == 1)
		{
			live_targetScript.is_active = 0;
		}
	}
	
	
	
	
	/// <summary>
	/// Penta spawns waves of one target per WayHolder prefab, in shuffled order. A new wave starts
	/// only once every target of the previous wave is gone.
	/// </summary>
	void PentaTraining ()
	{
	
		if (ammo > 0)
		{
			canshoot = 1;
		}
		
		else
		{
			canshoot = 0;
		}
	
		//При нажатии на кнопку рестарта начать подготовку к игре и уничтожить все цели А ТАК ЖЕ ИГРА ЕЩЕ НЕ НАЧАЛАСЬ
		if(Input.GetKeyDown(KeyCode.R))
		{
			start_real_time = start_timer;
			start_event = 1;
			game_start = 0;
			// Unlike the other modes, R here also stops a running round and clears the field.
			DestroyAllTarget();
		}
		
		
		
		//Начать подготовку к игре
		if (start_event == 1)
		{
			if (start_real_time <= 0.0f)
			{													//Если таймер готовности обнулился (игра готова к началу)											
				real_time = round_time;
				Score_Controller.restart = 1;
												
				game_end = 0;
				game_start = 1;
				start_event = 0;
				
				// spawn_timer 0 lets the first wave spawn at once, and spawn_randomed 0 forces a
				// fresh shuffle.
				var_targets = 0;
				spawn_timer = 0;
				spawn_time = 2.0f;
				spawn_randomed = 0;
				need_spawn = 1;
				spawn_delay = 0;
				
				game_sounds.PlayOneShot(game_start_sound, sound_volume);
			}
			else
			{
				start_real_time -= Time.deltaTime;
			}
		}
		
		
		
		//Если игра на холсте играется цель активна времмя игры уменьшается
		if (game_start == 1)
		{
			// This count relies on the spawned prefabs carrying the Target tag. It also serves as
			// the index of the next prefab to spawn.
			var_targets = GameObject.FindGameObjectsWithTag("Target").Length;
			
			if(var_targets < 1)
			{
				need_spawn = 1;
				ammo = 7;          //Когда все цели убиты, патроны обновляются
			}
				
				
			// With 5 prefabs, counts 0 to 4 each spawn WayHolder[count] 0.15 to 0.30 s apart. Once
			// 5 are alive, the else branch closes the wave.
			if(var_targets < WayHolder.Length)
			{
				
				if(need_spawn == 1)
				{	
					if(spawn_timer <= 0.0f)
					{
						if(spawn_randomed == 0)
						{
						
							// Fisher-Yates shuffle: slot t is swapped with a random slot from t to
							// Length - 1 (the int Random.Range excludes its upper bound). It runs
							// once per wave, and the start sound marks the wave.
							for (int t = 0; t < WayHolder.Length; t++)
							{
								GameObject tmp = WayHolder[t];
								int r = Random.Range(t, WayHolder.Length);
								WayHolder[t] = WayHolder[r];
								WayHolder[r] = tmp;
							} 
							
							
						game_sounds.PlayOneShot(game_start_sound, sound_volume);			
						spawn_randomed = 1;
						}
						
						if(spawn_delay <= 0.0f)
						{
							if(var_targets < WayHolder.Length)
							{
								Instantiate(WayHolder[var_targets]);
								spawn_delay = Random.Range(0.15f, 0.30f);
							}

						}
						else
						{
							spawn_delay -= Time.deltaTime;
						}
					}
					
				
					else 
					{
						spawn_timer -= Time.deltaTime;
					}
				}
			}
		
			
			else
			{
				// The wave is complete, so a 2 s pause is armed and spawning is blocked until the
				// field is empty again.
				spawn_timer = spawn_time;
				spawn_randomed = 0;
				need_spawn = 0;
				spawn_delay = 0;
			}
		
		
			if (real_time > 0) {real_time -= Time.deltaTime;}  
			else{ real_time = 0; game_end = 1; game_start = 0; }
		}
		
		if (game_end == 1)
		{
			DestroyAllTarget();
		}
	}	
	
	
	
	/// <summary>
	/// This routine only ever sets is_active to 0, never to 1, both on an update request and during
	/// the countdown.
	/// </summary>
	void ReflexTraining ()
	{
		
		if (need_update_target == 1) 
		{   
			live_targetScript.is_active = 0;
			live_targetScript.is_new = 0;
			need_update_target = 0;
		} 
		
		
		if(Input.GetKeyDown(KeyCode.R))       
		{
			start_real_time = start_timer;
			start_event = 1;
		}

		
		
		if (start_event == 1) //начать приготовиться
		{       
			if (start_real_time <= 0.0f)
			{
		
				real_time = round_time;
				Score_Controller.restart = 1;
				
				game_end = 0;
				game_start = 1;
				start_event = 0;
				
				game_sounds.PlayOneShot(game_start_sound, sound_volume);
			}
			else
			{
				start_real_time -= Time.deltaTime;
				live_targetScript.is_active = 0;
			}
		}
		
		
		if (game_start == 1)
		{	
			if (real_time > 0)  {real_time -= Time.deltaTime;}  
			else{ real_time = 0; game_end = 1; game_start = 0; }
		}
		
		if (game_end == 1)
		{
			live_targetScript.is_active = 0;
		}
	}
	
	
	
	/// <summary>
	/// Classic raises the level every 15 s and tops the Target-tagged objects up to 3 +
	/// train_level. The round ends when lives reach 0.
	/// </summary>
	void ClassicTraining ()
	{
		
		if (game_start == 1)
		{
			
			if(old_level != train_level)
			{
				lives = 5;
				old_level = train_level;
			}
			
			
			if(lives <= 0)
			{
				game_end = 1;
				game_start = 0;
			}
			
			// train_level stops at 11, so at most 3 + 11 = 14 targets are kept, while the 15 s
			// timer keeps resetting.
			if(level_timer <= 0.0f)
			{
				if(train_level < 11){train_level++;}
				level_timer = 15.0f;
			}
			
			else 
			{
				level_timer -= Time.deltaTime;
			}
		}
		
		
		
		if (game_start == 1) //досоздаём цели до нужного количества
		{       
			
			target = GameObject.FindGameObjectsWithTag ("Target");
			
			// At most one target is added per frame, so the field fills over several frames. Level
			// 2, for example, keeps 5 targets.
			if(target.Length < 3 + train_level)
			{
				Instantiate(classic_target, Vector3.zero, Quaternion.identity);
			}
		}
		
		
		if(Input.GetKeyDown(KeyCode.R))       
		{
			start_real_time = start_timer;
			start_event = 1;
		}
		
		
		
		
		
		if (start_event == 1) //начать приготовиться
		{       
			if (start_real_time <= 0.0f)
			{
				
				real_time = round_time;
				Score_Controller.restart = 1;
				
				lives = 5;
				level_timer = 15.0f;
				train_level = 0;
				
				game_end = 0;
				
				game_start = 1;
				start_event = 0;
				
				game_sounds.PlayOneShot(game_start_sound, sound_volume);
			}
			else
			{
				start_real_time -= Time.deltaTime;
			}
		}
		
		
		//Если игра на холсте играется цель активна времмя игры уменьшается 
		if (game_start == 1)
		{	
			if (real_time > 0)  {real_time -= Time.deltaTime;}  
			else{ real_time = 0; game_end = 1; game_start = 0; }
		}
		
		if (game_end == 1 && GameObject.FindGameObjectsWithTag ("Target") != null)
		{
			target = GameObject.FindGameObjectsWithTag ("Target");
			if(target.Length > 0)
			{
				for (int t = 0; t <= (target.Length - 1); t++)
				{
					Destroy(target[t], 0);
				}
			}
		}
	}	
	
	
	/// <summary>
	/// FastAim spawns a target at a fixed interval. The round ends early if 10 targets are alive
	/// when the next spawn is due.
	/// </summary>
	void FastAimTraining ()
	{		
		if(Input.GetKeyDown(KeyCode.R))       
		{
			start_real_time = start_timer;
			game_start = 0;
			fa_cur_timer = 0;
			start_event = 1;
		}

	
		if (start_event == 1) //начать приготовиться
		{       
			if (start_real_time <= 0.0f)
			{
			
				real_time = round_time;
			
				Score_Controller.restart = 1;
				
				game_end = 0;
				game_start = 1;
				start_event = 0;
				
				
				game_sounds.PlayOneShot(game_start_sound, sound_volume);
			}
			else
			{
				start_real_time -= Time.deltaTime;
				if (GameObject.FindGameObjectsWithTag ("Target") != null)
				{
					target = GameObject.FindGameObjectsWithTag ("Target");
					if(target.Length > 0)
					{
						for (int t = 0; t <= (target.Length - 1); t++)
						{
							Destroy(target[t], 0);
						}
					}
				}
			}
		}
		
		
		if (game_start == 1) 
		{
			if(fa_cur_timer <= 0.0f)
			{
				target = GameObject.FindGameObjectsWithTag ("Target");
				if(target.Length < fa_target_max)
				{
					Instantiate(fa_target, Vector3.zero, Quaternion.identity);
				}
				else
				{
					game_end = 1;
					game_start = 0;
				}
				
				// Difficulty 1 gives 0.5 - 0.1 = 0.4 s between spawns, and difficulty 2 gives 0.3
				// s.
				fa_cur_timer = fa_new_timer - 0.1f * GameController.difficulty;
			}
			
			else 
			{
				fa_cur_timer -= Time.deltaTime;
			}
		
			if (real_time > 0)  {real_time -= Time.deltaTime;}  
			else{ real_time = 0; game_end = 1; game_start = 0; }
		}
				
	}
	
	
	/// <summary>
	/// Destroy with delay 0 removes objects at the end of the current frame, so
	/// FindGameObjectsWithTag later in the same frame still returns them.
	/// </summary>
	void DestroyAllTarget()
	{
		if (GameObject.FindGameObjectsWithTag ("Target") != null)
		{
			target = GameObject.FindGameObjectsWithTag ("Target");
			if(target.Length > 0)
			{
				for (int t = 0; t <= (target.Length - 1); t++)
				{
					Destroy(target[t], 0);
				}
			}
		}
	}
}

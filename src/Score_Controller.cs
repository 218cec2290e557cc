/*
 * Counts shots, hits and misses for the round and shows them on the HUD. At round end it computes
 * accuracy, average time per hit and the score, and saves a new best under
 * GameController.save_name. Scene_Controller drives it through its static round flags and through
 * restart, which zeroes the counters on the next OnGUI call.
 */
using UnityEngine;

public class Score_Controller : MonoBehaviour 
{
	private int misses;
	private float accuracy;
	private float time_to_hit;
	private int score;
	
	public static int hits;
	public static int shoots;
	
	
	public static int restart;
	
	private float game_timer;
	private float start_timer;
	
	private int best_score;
	
	private int step;
	
	private int hit_price = 1000;
	private int miss_price = 2000;
	
	void Update()
	{
		// The best score is read once, on the third Update call, and a missing key is created with
		// 0.
		if (step == 2) 
		{
			if (PlayerPrefs.HasKey (GameController.save_name)) 
			{
				best_score = PlayerPrefs.GetInt (GameController.save_name);
				Debug.Log ("Loaded");
			
			} else 
			{
				PlayerPrefs.SetInt(GameController.save_name, 0);
				best_score = 0;
				PlayerPrefs.Save ();
				Debug.Log ("Saved");
			}
			step = 10;
		}
		
		else if (step < 3) 
		{
			step++;
		}


		// The miss penalty is 500 by default, 250 in modes 2 and 4, and 2000 in mode 5.
		miss_price = 500;
		if (GameController.game_mode == 2) {miss_price = 250;}
		if (GameController.game_mode == 4) {miss_price = 250;}
		if (GameController.game_mode == 5) {miss_price = 2000;}
	}	

	void OnGUI () 
	{
		if(restart == 1)
		{
			hits = 0;
			shoots = 0;
			misses = 0;
			accuracy = 0;
			
			game_timer = 0;
			time_to_hit = 0;
			score = 0;
			restart = 0;
		}
		
		if(Scene_Controller.game_mode == 5)
		{
			classic_level_text.draw_text = "LEVEL: " + (Scene_Controller.train_level + 1);
			classic_lives_text.draw_text = "LIVES: " + Scene_Controller.lives;
		}
		
		if(Scene_Controller.game_end == 0 && Scene_Controller.game_start == 0)
		{
			start_time_control.alpha = 1.0f;
			start_time_text.draw_text = "PRESS R TO START TRAINING";
		}
		
		if(Scene_Controller.start_event == 1)
		{
			// The seconds shown are the whole part plus one: 1.4 s left gives (int)1.4 + 1 = 2.
			start_timer = ((int) Scene_Controller.start_real_time) + 1;
			
			if(Scene_Controller.start_real_time > 0)
			{
				start_time_control.alpha = 1.0f;
				start_time_text.draw_text = "START IN " + start_timer + " SEC";
			}
			
			else
			{
				start_time_control.alpha = 0.0f;
			}
		}
		
		
		if(Scene_Controller.game_end != 1)
		{
			misses = shoots - hits;
			
			if(Scene_Controller.real_time > 0) {game_timer = ((int) Scene_Controller.real_time) + 1;} else {game_timer = 0;}
			
			//Вычисляем точность стрельбы
			if (hits > 0 & shoots > 0)
			{
				// Integer division: 7 hits in 9 shots gives 700 / 9 = 77.
				accuracy = (hits * 100)/ shoots;
			}
			
			//Отрисовываем информацию
			Info_Hits.draw_text = hits;
			Info_Miss.draw_text = misses;
			Info_Time.draw_text = (int) game_timer;
		}
		
		
		if (Scene_Controller.game_end == 1)
		{
			if(Scene_Controller.start_event == 0){
				
				//показ итогового интерфейса
				Score_UI_control.alpha = 1.0f;
				
				// A 180 s round with 60 s left and 40 hits gives 120 / 40 = 3 s per hit.
				time_to_hit = hits > 0 ? ((Scene_Controller.round_time - Scene_Controller.real_time) / hits) : 0;
				
				//Просчитываем очки
				score = (hits * hit_price) - (misses * miss_price);
				
				//Пишем итоги
				Score_Shots.draw_text = shoots;
				Score_Hits.draw_text = hits;
				Score_Misses.draw_text = misses;
				Score_Accuracy.draw_text = accuracy;
				Score_Avg_To_Hit.draw_text = time_to_hit;
				Score_Score.draw_text = score;
				Score_BestScore.draw_text = best_score;
				
				
				// In mode 5, 40 hits and 10 misses score 40000 - 20000 = 20000. The score is saved
				// only when it is strictly higher than best_score, and updating best_score stops
				// later OnGUI calls from saving it again.
				if (score > best_score) 
				{
					PlayerPrefs.SetInt(GameController.save_name, score);
					best_score = score;
					PlayerPrefs.Save ();
					Debug.Log ("Saved New Record");
				}
			}
			else
			{
				//скрытие итогового интерфейса
				Score_UI_control.alpha = 0.0f;
			}
		}
		else
		{
			//скрытие итогового интерфейса
			Score_UI_control.alpha = 0.0f;
		}
	}
}

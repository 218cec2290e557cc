using UnityEngine;

/// <summary>
/// A target's state as Scene_Controller sets it: live (is_active), waiting to show (is_new) and
/// hit in Strafing (is_impact). Targets placed in the scene (modes 1, 2, 4) are shown and can be
/// hit only while live; spawned ones (modes 3, 5, 6) always, and a hit destroys them.
/// </summary>
public class target_controller : MonoBehaviour 
{
	public int is_active = 0;
	public int is_new = 0;
	public int is_impact = 0;
	
	// Reflex: seconds before the target shows, picked between these.
	public float min_delay = 1.0f;
	public float max_delay = 3.0f;
	
	// Classic: seconds a target stays before it costs a life.
	public float life_time = 3.0f;
	
	// Strafing: how far to each side of its placed spot a hit may move the target.
	public float strafe_range = 4.0f;
	
	private Renderer rend;
	private Vector3 start_position;
	private float timer;
	
	void Start ()
	{
		rend = GetComponent<Renderer>();
		start_position = transform.position;
		timer = life_time;
		
		// Classic and Fast aim targets are spawned at the origin and take a spot in front of the player.
		if (Scene_Controller.game_mode == 5 || Scene_Controller.game_mode == 6)
		{
			transform.position = new Vector3(Random.Range(-8f, 8f), Random.Range(1f, 5f), Random.Range(12f, 18f));
		}
	}
	
	void Update ()
	{
		if (Spawned())
		{
			rend.enabled = true;
			
			if (Scene_Controller.game_mode == 5)
			{
				timer -= Time.deltaTime;
				if (timer <= 0.0f)
				{
					Scene_Controller.lives--;
					Destroy(gameObject, 0);
				}
			}
			return;
		}
		
		rend.enabled = is_active == 1;
		
		if (is_impact == 1)
		{
			transform.position = start_position + new Vector3(Random.Range(-strafe_range, strafe_range), 0, 0);
			is_impact = 0;
		}
		
		// Reflex: a hidden target waits a random delay in a running round, then shows.
		if (Scene_Controller.game_mode == 4 && Scene_Controller.game_start == 1 && is_active == 0)
		{
			if (is_new == 0)
			{
				timer = Random.Range(min_delay, max_delay);
				is_new = 1;
			}
			else if (timer > 0.0f) {timer -= Time.deltaTime;}
			else {is_active = 1;}
		}
	}
	
	// Sent by the engine when the player clicks with this target under the crosshair; counts a
	// hit under the same condition as Shoot_Controller counts the shot.
	void OnMouseDown ()
	{
		if (Scene_Controller.game_start == 1 && Scene_Controller.canshoot == 1)
		{
			if (Spawned())
			{
				Score_Controller.hits++;
				Destroy(gameObject, 0);
			}
			else if (is_active == 1)
			{
				Score_Controller.hits++;
				Scene_Controller.need_update_target = 1;
			}
		}
	}
	
	bool Spawned ()
	{
		return Scene_Controller.game_mode == 3 || Scene_Controller.game_mode == 5 || Scene_Controller.game_mode == 6;
	}
}

using UnityEngine;

/// <summary>
/// On the player: a left click in a running round counts a shot, and in Penta spends one ammo.
/// </summary>
public class Shoot_Controller : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0) && Scene_Controller.game_start == 1 && Scene_Controller.canshoot == 1)
		{
			Score_Controller.shoots++;
			
			if (Scene_Controller.game_mode == 3) {Scene_Controller.ammo--;}
		}
	}
}

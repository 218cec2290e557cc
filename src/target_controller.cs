using UnityEngine;

/// <summary>
/// A target's state as Scene_Controller sets it: live (is_active), waiting to show (is_new) and
/// hit in Strafing (is_impact).
/// </summary>
public class target_controller : MonoBehaviour 
{
	public int is_active = 0;
	public int is_new = 0;
	public int is_impact = 0;
}

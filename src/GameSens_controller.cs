/*
 * Sets this dropdown's value to GameController.tmp_game_sens every frame.
 */
using UnityEngine;

public class GameSens_controller : MonoBehaviour 
{
	UnityEngine.UI.Dropdown txt;
	
	void Start ()   
	{
		txt = gameObject.GetComponent<UnityEngine.UI.Dropdown>();
	}                                        

	void Update ()
	{
		txt.value = GameController.tmp_game_sens;
	}
}

/*
 * Sets this dropdown's value to GameController.old_level every frame.
 */
using UnityEngine;

public class LevelSelect_controller : MonoBehaviour 
{
	UnityEngine.UI.Dropdown txt;
	
	void Start ()                                           
	{
		txt = gameObject.GetComponent<UnityEngine.UI.Dropdown>();
	}
	
	void Update ()
	{
		txt.value = GameController.old_level;
	}
}

/*
 * Sets this dropdown's value to GameController.difficulty every frame.
 */
using UnityEngine;

public class DifficultyField_cotroller : MonoBehaviour 
{
	UnityEngine.UI.Dropdown txt;
	
	void Start ()
	{
		txt = gameObject.GetComponent<UnityEngine.UI.Dropdown>();
	}

	void Update ()
	{
		txt.value = GameController.difficulty;
	}
}

/*
 * Sets this dropdown's value to GameController.tmp_cross_type every frame, so a user's own choice
 * there is replaced on the next frame.
 */
using UnityEngine;

public class CrossType_Controller : MonoBehaviour 
{
	UnityEngine.UI.Dropdown txt;
	
	void Start ()   
	{
		txt = gameObject.GetComponent<UnityEngine.UI.Dropdown>();
	}                                        

	void Update ()
	{
		txt.value = GameController.tmp_cross_type;
	}
}

/*
 * Shows GameController.tmp_gamevolume in this input field, but only while the field has no focus.
 */
using UnityEngine;

public class GameField_Controller : MonoBehaviour 
{	
	UnityEngine.UI.InputField txt;
	
	void Start ()
	{
		txt = gameObject.GetComponent<UnityEngine.UI.InputField>();
	}
	
	void Update ()
	{
		if(!txt.isFocused){txt.text = GameController.tmp_gamevolume.ToString();}
	}
}

/*
 * Shows GameController.tmp_cross_size in this input field, but only while the field has no focus.
 */
using UnityEngine;

public class CrossSize_Controller : MonoBehaviour 
{	
	UnityEngine.UI.InputField txt;
	
	void Start ()       
	{
		txt = gameObject.GetComponent<UnityEngine.UI.InputField>();
	}
	
	void Update ()
	{
		if(!txt.isFocused){txt.text = GameController.tmp_cross_size.ToString();}
	}
}

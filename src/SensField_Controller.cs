using UnityEngine;

/// <summary>
/// Mirrors tmp_sensitivity into the field each frame, skipped while focused so typing is kept.
/// </summary>
public class SensField_Controller : MonoBehaviour 
{
	
	UnityEngine.UI.InputField txt;
	
	// Use this for initialization
	void Start () 
	{
		txt = gameObject.GetComponent<UnityEngine.UI.InputField>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!txt.isFocused){txt.text = GameController.tmp_sensitivity.ToString();}
	}
}

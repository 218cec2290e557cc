using UnityEngine;

/// <summary>
/// Mirrors tmp_musvolume into the field each frame, skipped while focused so typing is kept.
/// </summary>
public class MusicField_Controller1 : MonoBehaviour 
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
		if(!txt.isFocused){txt.text = GameController.tmp_musvolume.ToString();}
	}
}

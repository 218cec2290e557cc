using UnityEngine;

/// <summary>
/// Copies the static draw_text into this object's Text every frame.
/// </summary>
public class classic_level_text : MonoBehaviour
{
	UnityEngine.UI.Text txt;

	
	public static string draw_text;
	
	// Use this for initialization
	void Start () 
	{
		txt = gameObject.GetComponent<UnityEngine.UI.Text>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		txt.text = draw_text;		
	}
}

using UnityEngine;
/// <summary>
/// Shows the start prompt or the countdown in this object's Text each frame.
/// </summary>
public class start_time_text : MonoBehaviour 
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

using UnityEngine;
/// <summary>
/// Shows the static whole seconds left in this object's Text each frame.
/// </summary>
public class Info_Time : MonoBehaviour 
{
	
	UnityEngine.UI.Text txt;
	
	public static int draw_text;

	
	// Use this for initialization
	void Start () 
	{
		txt = gameObject.GetComponent<UnityEngine.UI.Text>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		txt.text = draw_text.ToString();		
	}
}

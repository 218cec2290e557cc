using UnityEngine;
/// <summary>
/// Shows the round's accuracy in percent on the final score panel each frame.
/// </summary>
public class Score_Accuracy : MonoBehaviour 
{
	UnityEngine.UI.Text txt;
	
	public static float draw_text;
	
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

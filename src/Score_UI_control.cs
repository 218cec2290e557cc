using UnityEngine;
/// <summary>
/// Shows (1) or hides (0) the final score panel through its CanvasGroup each frame.
/// </summary>
public class Score_UI_control : MonoBehaviour 
{
	CanvasGroup group;
	
	public static float alpha;
	
	// Use this for initialization
	void Start () 
	{
		group = gameObject.GetComponent<CanvasGroup>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		group.alpha = alpha;		
	}
}

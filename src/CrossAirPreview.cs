using UnityEngine;

/// <summary>
/// Menu preview of the crosshair using a UI Image sized like the in-game one; type 4 hides it.
/// </summary>
public class CrossAirPreview : MonoBehaviour
{
	// Здесь храним текстуру прицела
	public Sprite crosshair;
	public Sprite crosshair_1;
	public Sprite crosshair_2;
	public Sprite crosshair_3;
	
	// Это будет ширина прицела
	public float crosshair_width;
	// А это высота
	public float crosshair_height;
	
	private Vector3 tmp_scale;
			
	void Update ()
	{                                   
		if(GameController.tmp_cross_type == 0)
		{
			transform.GetComponent<UnityEngine.UI.Image>().sprite = crosshair;
		}
		if(GameController.tmp_cross_type == 1)
		{
			transform.GetComponent<UnityEngine.UI.Image>().sprite = crosshair_1;
		}
		if(GameController.tmp_cross_type == 2)
		{
			transform.GetComponent<UnityEngine.UI.Image>().sprite = crosshair_2;
		}

		if(GameController.tmp_cross_type == 3)
		{
			transform.GetComponent<UnityEngine.UI.Image>().sprite = crosshair_3;
		}
		
		// Type 4 has no sprite and hides the image instead.
		if(GameController.tmp_cross_type == 4)
		{
			transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
		else
		{
			transform.GetComponent<UnityEngine.UI.Image>().enabled = true;
		}
		
		//Динамически закидываем в переменную ВЫСОТУ ПРИЦЕЛА (угловой размер на экране), высота считается в тупую (для тестов в редакторе)
			crosshair_height = Screen.height / (50-40*GameController.tmp_cross_size);
		//Динамически закидываем в переменную ШИРИНУ ПРИЦЕЛА  (угловой размер на экране), ширина считается в тупую (для тестов в редакторе)
			crosshair_width = Screen.height / (50-40*GameController.tmp_cross_size);
		
		RectTransform tmp = transform as RectTransform;
		
		var size = tmp.sizeDelta;
		// Both sides get the same value, so swapping height and width has no effect.
		size.x = crosshair_height;
		size.y = crosshair_width;
		tmp.sizeDelta = size;

		// Divides localScale by lossyScale so parent scaling does not change
		// the preview size.
		tmp_scale = transform.lossyScale;
		tmp.localScale = new Vector3(tmp.localScale.x / tmp_scale.x, tmp.localScale.y / tmp_scale.y, tmp.localScale.z / tmp_scale.z);

	}
}

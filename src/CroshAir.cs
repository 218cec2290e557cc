/*
 * Draws the chosen crosshair texture at the centre of the screen with immediate-mode GUI, but only
 * while the round has not ended or while a countdown is running. GameController.tmp_cross_type
 * picks one of the four textures, and any other value draws nothing.
 */
using UnityEngine;

public class CroshAir : MonoBehaviour
{
	// Здесь храним текстуру прицела
	public Texture2D crosshair;
	public Texture2D crosshair_1;
	public Texture2D crosshair_2;
	public Texture2D crosshair_3;

	// Это будет ширина прицела
	public float crosshair_width;
	// А это высота
	public float crosshair_height;
	
	// Инициализация переменных
	void Start ()
	{
		// The crosshair is a square with side Screen.height / (50 - 40 * size), worked out once
		// here. At size 0.5 a 1080-pixel screen gives 1080 / 30 = 36 pixels. A later size change
		// takes effect only when this component starts again.
		crosshair_height = Screen.height / (50-40*GameController.tmp_cross_size);
		crosshair_width  = Screen.height / (50-40*GameController.tmp_cross_size);
	}

	// Код ниже выполняется каждый раз при перерисовке интерфейса
	void OnGUI ()
	{
		if (Scene_Controller.game_end == 0 || Scene_Controller.start_event == 1) 
		{
			// Each Rect is shifted by half the size, so the texture's centre sits at the screen
			// centre.
			if(GameController.tmp_cross_type == 0)
			{
				// Отрисовываем текстуру прицела
				GUI.DrawTexture(new Rect(Screen.width / 2 - crosshair_width / 2,
			                    	     Screen.height / 2 - crosshair_height / 2,
			                             crosshair_width,
			                             crosshair_height),	crosshair);
			}
			if(GameController.tmp_cross_type == 1)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - crosshair_width / 2,
			                         Screen.height / 2 - crosshair_height / 2,
			                         crosshair_width,
			                         crosshair_height),	crosshair_1);
			}
			if(GameController.tmp_cross_type == 2)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - crosshair_width / 2,
			                        Screen.height / 2 - crosshair_height / 2,
			                        crosshair_width,
			                        crosshair_height),	crosshair_2);
			}
			if(GameController.tmp_cross_type == 3)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - crosshair_width / 2,
			                        Screen.height / 2 - crosshair_height / 2,
			                        crosshair_width,
			                        crosshair_height),	crosshair_3);
			}
		}
	}
}

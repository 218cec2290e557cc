// Stands in for the Unity engine's GUI, UI, art and sound parts: blank placeholders that keep the
// values the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot (AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public class CanvasGroup : Component { public float alpha = 1; }

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image) => Host.drawn.Add((position, image));
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public Sprite sprite; }
	public class InputField : Behaviour { public string text; public bool isFocused; }
	public class Dropdown : Behaviour { public int value; }
}

/*
 * Shows a background stretched to the screen, then picks a scene from the saved "Level" number,
 * records its name in a static field and loads it.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public GUITexture BG;
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	public static string LevelToGo = "";

	void Start ()
	{
		GuiTextureSizer (BG, buildTexPageWidth, buildTexPageHeight);
		LoadLevel ();
	}

	void LoadLevel ()
	{
		// Odd levels 1 to 15 go to level1 and even levels 2 to 14 go to level2; any other value
		// matches neither branch, so nothing loads and this scene stays up.
		if (PlayerPrefs.GetInt ("Level") == 1 || PlayerPrefs.GetInt ("Level") == 3 || PlayerPrefs.GetInt ("Level") == 5 || PlayerPrefs.GetInt ("Level") == 7 || PlayerPrefs.GetInt ("Level") == 9 || PlayerPrefs.GetInt ("Level") == 11 || PlayerPrefs.GetInt ("Level") == 13 || PlayerPrefs.GetInt ("Level") == 15) {
			LevelToGo = "level1";
			Application.LoadLevel ("level1");
		}
		if (PlayerPrefs.GetInt ("Level") == 2 || PlayerPrefs.GetInt ("Level") == 4 || PlayerPrefs.GetInt ("Level") == 6 || PlayerPrefs.GetInt ("Level") == 8 || PlayerPrefs.GetInt ("Level") == 10 || PlayerPrefs.GetInt ("Level") == 12 || PlayerPrefs.GetInt ("Level") == 14) {
			LevelToGo = "level2";
			Application.LoadLevel ("level2");
		}
	}

	void Update ()
	{
	
	}
	void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		// Scales a size given in the 1280x800 layout to the current screen and anchors it at 0,0;
		// for example, a width of 83 on a 1920-wide screen gives 1920 * 83 / 1280 = 124.5 pixels.
		guiTexture.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
}

/*
 * Lists the levels and starts the one the player taps. Start makes sure at least level 1 is
 * unlocked, sizes the background and buttons, and hides each level button above the saved
 * "LevelUnlock" mark. A tap on a visible button saves its number as "Level" and goes through the
 * Loading scene. Odd levels use the "level1" scene and even levels use "level2".
 */
using UnityEngine;


public class LevelSelection : MonoBehaviour
{

	public GUITexture NextButton;
	public GUITexture PrevButton;
	public GUITexture Continue;
	int CurrentIndex;
	public Transform CamPos;
	public Transform[] L = new Transform[15];
	/// <summary>
	/// Read at indexes 1 through 15, so the array needs at least 16 entries. Index 0 is never read.
	/// </summary>
	public GUITexture[] levels;
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	public GUITexture LevelBg;
	public GUITexture level2lock;
	public GUITexture backGui;
	public static string levelname;
	public Texture lockTexture;
	void Start ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run level 1 is set as
		// unlocked.
		if (PlayerPrefs.GetInt ("LevelUnlock") <= 0) {
			PlayerPrefs.SetInt ("LevelUnlock", 1);
		}

		// Passing the full reference size makes the background fill the screen.
		GuiTextureSizer (LevelBg, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer (backGui, 64, 64);
		for (int i=1; i<=15; i++) {
			GuiTextureSizer (levels [i], 196, 171);	
		}

		Invoke ("LevelComAd", 1f);
		CheckLock ();
	}

	void LevelComAd ()
	{
		print (" add in Level complete");
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);
		gameConfigs.mee.hideGplusBar ();
	}
	
	void CheckLock ()
	{
		// Hides every button above the unlock mark. With LevelUnlock = 4, buttons 15 down to 5 are
		// hidden. At 16 or more, nothing is hidden.
		for (int i=15; i > PlayerPrefs.GetInt("LevelUnlock"); i--) {
			Debug.Log (PlayerPrefs.GetInt ("LevelUnlock"));
			Debug.Log (i);
			levels [i].gameObject.SetActive (false);

		}
	}
	
	void Update ()
	{
		InputActions ();
		if (backGui.GetScreenRect ().Contains (Input.mousePosition)
		    && Input.GetMouseButtonDown (0) && !WebViewTest.ismoreGamesShowing) {
		
			Application.LoadLevel ("CrocSelection");
		}
	}
	
	void InputActions ()
	{
		if (Input.GetMouseButtonDown (0) && !WebViewTest.ismoreGamesShowing) {
			for (int i=1; i<=15; i++) {
				// Hidden (locked) buttons are skipped even if the tap falls inside their
				// rectangle.
				if ((levels [i].GetScreenRect ().Contains (Input.mousePosition)) && levels [i].gameObject.activeInHierarchy) {
				
					AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
					PlayerPrefs.SetInt ("Level", i);
					
					LoadLevel ();
				}
			}
			
		}
		
	}
	
	void LoadLevel ()
	{
		
		// Odd levels load the "level1" scene and even levels load "level2". For example, level 6
		// goes to "level2".
		if (PlayerPrefs.GetInt ("Level") == 1 || PlayerPrefs.GetInt ("Level") == 3 || PlayerPrefs.GetInt ("Level") == 5 || PlayerPrefs.GetInt ("Level") == 7 || PlayerPrefs.GetInt ("Level") == 9 || PlayerPrefs.GetInt ("Level") == 11 || PlayerPrefs.GetInt ("Level") == 13 || PlayerPrefs.GetInt ("Level") == 15) {
			Loading.LevelToGo = "level1";
			Application.LoadLevel ("Loading");
			
		}
		
		if (PlayerPrefs.GetInt ("Level") == 2 || PlayerPrefs.GetInt ("Level") == 4 || PlayerPrefs.GetInt ("Level") == 6 || PlayerPrefs.GetInt ("Level") == 8 || PlayerPrefs.GetInt ("Level") == 10 || PlayerPrefs.GetInt ("Level") == 12 || PlayerPrefs.GetInt ("Level") == 14) {
			Loading.LevelToGo = "level2";
			Application.LoadLevel ("Loading");
		}
		
		
	}
	
	void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		guiTexture.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		
	}
}

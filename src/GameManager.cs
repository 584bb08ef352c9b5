/*
 * Sets up a level from the saved "Level" number, tracks progress, and hands off to the
 * LevelComplete scene. Start picks four per-category target counts (levels 1–15), sums them into
 * LevelTarget, sizes the HUD to the screen and enables TimeManager. CheckLevelComplete caps each
 * destroyed count at its target and compares the capped total with LevelTarget. When the target is
 * reached it sets LevelCompleted and schedules FinishLevel one second later, which freezes time
 * and loads LevelComplete. The counters are public statics, so other code and later scene loads
 * see the same values.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Sum of the four category targets. It is set in Start and ShowTarget and compared with the
	/// capped destroyed total in CheckLevelComplete.
	/// </summary>
	public static int LevelTarget;
	public static int CurrentLevel;
	/// <summary>
	/// Counts needed per category, chosen from the level number in Start. They are static and keep
	/// their values across scene loads, so a Level outside 1–15 reuses the previous level's counts.
	/// </summary>
	public static int target1;
	public static int target2;
	public static int target3;
	public static int target4;
	/// <summary>
	/// Destroyed counts per category. Start resets them and CheckLevelComplete caps them at the
	/// matching target.
	/// </summary>
	public static int target1Destroyed;
	public static int target2Destroyed;
	public static int target3Destroyed;
	public static int target4Destroyed;
	public static int TargetsFinished;
	public static bool LevelCompleted;
	public GUIText ScoreHUD;
	public GUIText DestoyrdText;
	public GUIText TotalTargetText;
	public GUITexture CongratsBoard;
	public GUITexture NextButton;
	public GameObject WishBoard;
	public static int LevelDestroyed;
	public GUIText treestext;
	public GUIText villlastext;
	public GUIText enemytext;
	public GUIText carstext;
	public GUIText totaltext;
	public GUITexture TimeFrame;
	public GUITexture ScoreFrame;
	public GUITexture TargetIcon;
	public GUITexture JoysticBg;
	public GUITexture JoysticMain;
	/// <summary>
	/// Reference layout size for GuiTextureSizer. A texture's pixel size is scaled from this
	/// 1280x800 layout to the real screen.
	/// </summary>
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	void Start ()
	{
		// Resetting LevelScore here means the LevelComplete and LevelFail scenes add only this
		// run's score to "totalscore".
		PlayerPrefs.SetInt ("LevelScore", 0);
		LevelDestroyed = 0;
		LevelTarget = 0;
		target1Destroyed = 0;
		target2Destroyed = 0;
		target3Destroyed = 0;
		target4Destroyed = 0;
		// Keeps the joystick square at 14% of screen width. For example, a 1280-wide screen gives
		// 179.2 x 179.2 pixels.
		JoysticBg.pixelInset = new Rect (JoysticBg.pixelInset.x, JoysticBg.pixelInset.y, Screen.width * 0.14f, Screen.width * 0.14f);
		JoysticMain.pixelInset = new Rect (JoysticMain.pixelInset.x, JoysticMain.pixelInset.y, Screen.width * 0.14f, Screen.width * 0.14f);

		Debug.Log (PlayerPrefs.GetInt ("Level"));
		// Target table by level number. For example, level 2 gives 1+1+1+2 = 5 objects in total.
		if (PlayerPrefs.GetInt ("Level") == 1) {
			target1 = 1;
			target2 = 1;
			target3 = 1;
			target4 = 1;
		}
	
		if (PlayerPrefs.GetInt ("Level") == 2) {
			target1 = 1;
			target2 = 1;
			target3 = 1;
			target4 = 2;
		}
		if (PlayerPrefs.GetInt ("Level") == 3) {
			target1 = 3;
			target2 = 1;
			target3 = 3;
			target4 = 3;
		}
		if (PlayerPrefs.GetInt ("Level") == 4) {
			target1 = 2;
			target2 = 5;
			target3 = 2;
			target4 = 3;
		}
		if (PlayerPrefs.GetInt ("Level") == 5) {
			target1 = 5;
			target2 = 2;
			target3 = 4;
			target4 = 4;
		}
		if (PlayerPrefs.GetInt ("Level") == 6) {
			target1 = 3;
			target2 = 6;
			target3 = 3;
			target4 = 4;
		}
		if (PlayerPrefs.GetInt ("Level") == 7) {
			target1 = 5;
			target2 = 2;
			target3 = 4;
			target4 = 4;
		}
		if (PlayerPrefs.GetInt ("Level") == 8) {
			target1 = 4;
			target2 = 5;
			target3 = 4;
			target4 = 6;
		}
		if (PlayerPrefs.GetInt ("Level") == 9) {
			target1 = 7;
			target2 = 2;
			target3 = 3;
			target4 = 7;
		}
		if (PlayerPrefs.GetInt ("Level") == 10) {
			target1 = 4;
			target2 = 5;
			target3 = 3;
			target4 = 8;
		}
		if (PlayerPrefs.GetInt ("Level") == 11) {
			target1 = 8;
			target2 = 4;
			target3 = 5;
			target4 = 6;
		}
		if (PlayerPrefs.GetInt ("Level") == 12) {
			target1 = 6;
			target2 = 5;
			target3 = 7;
			target4 = 7;
		}
		if (PlayerPrefs.GetInt ("Level") == 13) {
			target1 = 10;
			target2 = 4;
			target3 = 5;
			target4 = 8;
		}
		if (PlayerPrefs.GetInt ("Level") == 14) {
			target1 = 8;
			target2 = 5;
			target3 = 8;
			target4 = 12;
		}
		if (PlayerPrefs.GetInt ("Level") == 15) {
			target1 = 8;
			target2 = 5;
			target3 = 8;
			target4 = 10;
		}
		// FinishLevel sets the time scale to 0, so it is restored here in case that scene state
		// carries over.
		Time.timeScale = 1;
		WishBoard.SetActive (false);
		TargetsFinished = 0;
		LevelCompleted = false;
		
		
		// CurrentLevel comes from the scene name, apart from the "Level" value in PlayerPrefs.
		AssignCurrentLevel ();
		GuiTextureSizer (CongratsBoard, 842, 433);
		
		GuiTextureSizer (NextButton, 84, 83);
		GuiTextureSizer (TargetIcon, 182, 39);
		GuiTextureSizer (TimeFrame, 182, 39);
		GuiTextureSizer (ScoreFrame, 182, 39);
		
		// GUITexture positions are in normalized viewport units, so (0.5, 0.2) is half the width
		// across and a fifth of the height up.
		CongratsBoard.transform.position = new Vector3 (0.2f, 0.2f, 0);
		NextButton.transform.position = new Vector3 (0.5f, 0.2f, 1);
		DestoyrdText.text = "0";
		DestoyrdText.fontSize = Screen.width / 50;
		
		// This must come after the target table, because ShowTarget displays this total.
		LevelTarget = target1 + target2 + target3 + target4;
		Debug.Log (LevelTarget);
		ShowTarget ();
		Timer ();
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.INGAME_page);
		}
	}
	
	void Timer ()
	{
		GetComponent<TimeManager> ().enabled = true;
	}
	
	
	void DisableTextTarget ()
	{
		treestext.enabled = false;
		villlastext.enabled = false;
		enemytext.enabled = false;
		carstext.enabled = false;
		
		totaltext.enabled = false;
	}
	
	void EnableTextTarget ()
	{
		treestext.enabled = true;
		villlastext.enabled = true;
		enemytext.enabled = true;
		carstext.enabled = true;
		
		totaltext.enabled = true;
		
		
	}
	/// <summary>
	/// Capping stops surplus kills in one category from making up for another. With target1 = 3 and
	/// five destroyed, only 3 count toward the total.
	/// </summary>
	void CheckLevelComplete ()
	{
		if (target1Destroyed >= target1) {
			target1Destroyed = target1;
		}
		if (target2Destroyed >= target2) {
			target2Destroyed = target2;
		}
		if (target3Destroyed >= target3) {
			target3Destroyed = target3;
		}
		if (target4Destroyed >= target4) {
			target4Destroyed = target4;
		}
		int LevelDestroyed = target1Destroyed + target2Destroyed + target3Destroyed + target4Destroyed;
		DestoyrdText.text = LevelDestroyed.ToString ();
		// Setting LevelCompleted also lets the Next button work. Invoke uses scaled time, so the
		// one-second delay relies on the time scale being 1.
		if (LevelDestroyed >= LevelTarget) {
			Invoke ("FinishLevel", 1);	
			LevelCompleted = true;
		}
		ScoreHUD.text = PlayerPrefs.GetInt ("LevelScore").ToString ();
	}
	
	void ShowTarget ()
	{
		totaltext.text = LevelTarget.ToString ();
		ScoreHUD.text = PlayerPrefs.GetInt ("LevelScore").ToString ();
		treestext.text = "0/" + target1.ToString ();
		// Integer division, so a 1280-wide screen gives font size 32.
		treestext.fontSize = Screen.width / 40;
		villlastext.text = "0/" + target2.ToString ();
		villlastext.fontSize = Screen.width / 40;
		enemytext.text = "0/" + target3.ToString ();
		enemytext.fontSize = Screen.width / 40;
		carstext.text = "0/" + target4.ToString ();
		carstext.fontSize = Screen.width / 40;
		totaltext.text = LevelTarget.ToString ();
		totaltext.fontSize = Screen.width / 40;
		ScoreHUD.fontSize = Screen.width / 50;
		// Recomputed from the same four targets, giving the same sum as in Start.
		LevelTarget = target1 + target2 + target3 + target4;
		Debug.Log (LevelTarget + "Levelllllll Targettttt");	
		TotalTargetText.text = "    / " + LevelTarget.ToString ();
		TotalTargetText.fontSize = Screen.width / 50;
		
		
	}
	
	void Update ()
	{	
		InputActions ();
	}
	
	void InputActions ()
	{
		// A tap on NextButton leaves the level only after LevelCompleted is true. Otherwise the
		// tap is ignored.
		if (Input.GetMouseButtonDown (0)) {
			if (NextButton.GetScreenRect ().Contains (Input.mousePosition)) {
				if (LevelCompleted) {
					Time.timeScale = 1;
					Application.LoadLevel ("LevelComplete");
				}
			}
		}
	}
	
	void AssignCurrentLevel ()
	{
		// Reads the number after the first five characters of the scene name, so "level1" gives 1.
		// If that remainder is not an integer, int.Parse throws.
		CurrentLevel = int.Parse (Application.loadedLevelName.Substring (5));
		Debug.Log ("Curr Level Is _" + CurrentLevel);
	}
	
	
	void FinishLevel ()
	{
		
		AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Congrats"), GameObject.FindWithTag ("MainCamera").transform.position);
		
		
		
		// The freeze is undone when the LevelComplete scene's Start sets the time scale back to 1.
		Time.timeScale = 0;
		Application.LoadLevel("LevelComplete");
	}
	/// <summary>
	/// Scales from the 1280x800 layout. A 182x39 texture on a 1920x1080 screen becomes 273 x 52.65
	/// pixels at the anchor's origin.
	/// </summary>
	void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		guiTexture.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		
	}
	
}

/*
 * Shows the result screen after a level is won and records progress. Start adds the level score to
 * the saved total, shows both scores, and slides each panel and button into place with iTween on
 * staggered delays. It then submits the total to the Play Games leaderboard and raises the
 * unlocked-level mark. After one second it unlocks the achievement for the level just played.
 * Update routes taps to Next, Replay, Home, more games, share, achievements or leaderboard, but
 * only while no more-games view is showing. Level 15 shows GameWin instead of Title and leaves the
 * Next button untweened.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{

	/// <summary>
	/// Set from the saved "Level" in Start. The Next button and the achievement index both use it.
	/// </summary>
	int CurrentLevel;
	int NextLevel;
	public GUITexture NextButton;
	public  GUITexture Title;
	public GUITexture Board;
	public GUITexture MGames;
	public GUITexture Share;
	public GUITexture LBoard;
	public GUITexture Achieve;
	public GUITexture Home;
	public GUITexture Replay;
	public GUITexture ScoreBoard;
	public GUIText ScoreText;
	public GUIText Score;
	public GUIText TotalScore;
	public GUIText totalscore;
	public GUIText scoreGui;
	public GUIText totalGui;
	public GUITexture GameWin;

	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	void Start ()
	{
		GuiTextureSizer (GameWin, 360, 163);

		// The ad action runs 0.7 seconds after the scene starts.
		Invoke ("LevelComAd", 0.7f);
		Debug.Log ("in level comp" + PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs));

		// Adds to the running total each time this scene starts. For example, a total of 1200 with
		// a LevelScore of 300 becomes 1500.
		PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + PlayerPrefs.GetInt ("LevelScore"));


		scoreGui.text = "SCORE";
		// One thirty-second of screen width, so a 1280-wide screen gives font size 40.
		scoreGui.fontSize = Screen.width / 32;
		totalGui.fontSize = Screen.width / 32;

		ScoreText.text = ": " + PlayerPrefs.GetInt ("LevelScore").ToString ();
		ScoreText.fontSize = Screen.width / 32;


		totalGui.text = "TOTAL SCORE";	
		totalscore.text = ": " + PlayerPrefs.GetInt ("totalscore").ToString ();
		totalscore.fontSize = Screen.width / 32;


		Time.timeScale = 1;
		CurrentLevel = PlayerPrefs.GetInt ("Level");
		// Level 15 is the last entry in the target table, so a win there shows the GameWin panel.
		if (PlayerPrefs.GetInt ("Level") == 15) {
			GameWin.gameObject.SetActive (true);
		}
		
		GuiTextureSizer (Board, 854, 446);
		GuiTextureSizer (Title, 360, 163);
		GuiTextureSizer (NextButton, 99.6f, 100.8f);
		GuiTextureSizer (LBoard, 83, 84);
		GuiTextureSizer (Achieve, 83, 84);
		GuiTextureSizer (MGames, 83, 84);
		GuiTextureSizer (Share, 83, 84);
		GuiTextureSizer (Home, 83, 84);
		GuiTextureSizer (Replay, 83, 84);
		GuiTextureSizer (ScoreBoard, 320, 259);
		
		// Targets are viewport fractions, as with GUITexture positions. Delays of 0.1–0.4 seconds
		// make the items arrive in waves.
		iTween.MoveTo (Board.gameObject, iTween.Hash 
				("x", 0.16f, "y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		if (PlayerPrefs.GetInt ("Level") == 15) {
			iTween.MoveTo (GameWin.gameObject, iTween.Hash 
					("x", 0.36f, "y", 0.7f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		} else {
			iTween.MoveTo (Title.gameObject, iTween.Hash 
					("x", 0.36f, "y", 0.7f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		}
		iTween.MoveTo (MGames.gameObject, iTween.Hash 
				("x", 0.05f, "y", 0.08f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (Replay.gameObject, iTween.Hash 
				("x", 0.6f, "y", 0.08f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
		iTween.MoveTo (Share.gameObject, iTween.Hash 
				("x", 0.88f, "y", 0.08f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (Home.gameObject, iTween.Hash 
				("x", 0.32f, "y", 0.08f, "time", 0.1, "delay", 0.3, "easetype", "spring"));
		// On level 15 the Next button is not tweened, so it stays where the scene placed it.
		if (PlayerPrefs.GetInt ("Level") != 15) {
			iTween.MoveTo (NextButton.gameObject, iTween.Hash 
					("x", 0.45f, "y", 0.28f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
		}
		iTween.MoveTo (LBoard.gameObject, iTween.Hash 
				("x", 0.05f, "y", 0.82f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (Achieve.gameObject, iTween.Hash 
				("x", 0.89f, "y", 0.82f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (ScoreBoard.gameObject, iTween.Hash 
				("x", 0.41f, "y", 0.33f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (Score.gameObject, iTween.Hash 
				("x", 0.58f, "y", 0.61f, "time", 0.1, "delay", 0.3, "easetype", "spring"));
		iTween.MoveTo (TotalScore.gameObject, iTween.Hash 
				("x", 0.58f, "y", 0.5f, "time", 0.1, "delay", 0.3, "easetype", "spring"));

		// Only x is given, so these labels slide sideways and keep their height.
		iTween.MoveTo (scoreGui.gameObject, iTween.Hash 
				("x", 0.3f, "time", 0.1, "delay", 0.1, "easetype", "spring"));

		iTween.MoveTo (totalGui.gameObject, iTween.Hash 
				("x", 0.3f, "time", 0.1, "delay", 0.1, "easetype", "spring"));


		
		
		// Delayed by one second. CurrentLevel is already set above, so the achievement index is
		// valid once the call fires.
		Invoke ("acchivement", 1f);
		//send score to server
		PlayGameServices.submitScore (GSConfig.LB_1, PlayerPrefs.GetInt ("totalscore"));
		LevelUnlock ();
		
	}
	
	/// <summary>
	/// Raises the saved unlock mark to one past the level just won, and never lowers it. Winning
	/// level 3 with LevelUnlock = 3 sets it to 4, while replaying level 3 with LevelUnlock = 6
	/// leaves it at 6.
	/// </summary>
	void LevelUnlock ()
	{
		Debug.Log (PlayerPrefs.GetInt ("Level"));
		if (PlayerPrefs.GetInt ("LevelUnlock") <= PlayerPrefs.GetInt ("Level")) {
			PlayerPrefs.SetInt ("LevelUnlock", PlayerPrefs.GetInt ("Level") + 1);
			Debug.Log ("Its Unlocking");
			Debug.Log (PlayerPrefs.GetInt ("LevelUnlock"));
		}	
		Debug.Log (PlayerPrefs.GetInt ("LevelUnlock"));
	}	
		
	void acchivement ()
	{
		// Achievements are indexed from zero, so level 1 uses ACH_LEVEL[0].
		PlayGameServices.unlockAchievement (GSConfig.ACH_LEVEL [CurrentLevel - 1]);
	}

	void LevelComAd ()
	{
		print (" add in Level complete");
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);
	}

	void Update ()
	{	
		InputActions ();
	}

	void InputActions ()
	{	
		// Taps pass through only while the more-games web view is closed, so taps meant for that
		// overlay don't reach these buttons.
		if (Input.GetMouseButtonDown (0) && !WebViewTest.ismoreGamesShowing) {
			
			if (NextButton.GetScreenRect ().Contains (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
				
				// Saves the next level number and marks where the player came from, then goes to
				// crocodile selection before the level loads.
				NextLevel = CurrentLevel + 1;
				PlayerPrefs.SetInt ("Level", NextLevel);
				PlayerPrefs.SetString ("ComeFrom", "LevelComplete");
				Application.LoadLevel ("CrocSelection");
			}
			if (Replay.GetScreenRect ().Contains (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
				
				// Replay keeps the saved "Level", so the same level is chosen again after
				// crocodile selection.
				Application.LoadLevel ("CrocSelection");
			}
			
			if (Home.GetScreenRect ().Contains (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
				
				Time.timeScale = 1;
				Application.LoadLevel ("Menu");
			}

			if (MGames.GetScreenRect ().Contains (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
				
				print ("MoreGames");
				gameConfigs.moreGames ();		
			}
			if (Share.GetScreenRect ().Contains (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
				
				print ("Share");
				GameConfigs2015.shareNew ();					
			}
			if (Achieve.GetScreenRect ().Contains (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
				
				print ("Achieve");
				// If the player is not signed in, a tap starts sign-in instead of opening the
				// achievements list. Another tap is needed afterward.
				if (!PlayGameServices.isSignedIn ()) {
					PlayGameServices.authenticate ();
				} else {
					PlayGameServices.showAchievements ();
				}
			}
		
			if (LBoard.GetScreenRect ().Contains (Input.mousePosition)) {
				AudioSource.PlayClipAtPoint ((AudioClip)Resources.Load ("Button"), GameObject.FindWithTag ("MainCamera").transform.position);
				
				print ("LB");
				Debug.Log ("At Leadboard");
				if (!PlayGameServices.isSignedIn ()) {
					PlayGameServices.authenticate ();
				} else {
					PlayGameServices.showLeaderboard (GSConfig.LB_1);
				}
			}
		}
	}
	
	void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		guiTexture.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		
	}
	
}

/*
 * Shows the result screen after a lost level. Start still adds the level score to the saved total,
 * sizes the panels, slides them in with iTween and runs the fail-page ad action after 0.6 seconds.
 * Taps on Retry reload the "Loading" scene, taps on more games open the more-games view, and taps
 * on Home return to the menu.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour
{

	int CurrentLevel;
	int NextLevel;
	public GUITexture Title;
	public GUITexture Board;
	public GUITexture RetryButton;
	public GUITexture Mgames;
	public GUITexture Home;
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	void Start ()
	{
		// The total also grows on failure, so points earned before losing are kept.
		PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + PlayerPrefs.GetInt ("LevelScore"));
		Time.timeScale = 1;
		CurrentLevel = PlayerPrefs.GetInt ("Level");
		NextLevel = CurrentLevel + 1;
		GuiTextureSizer (Board, 854, 446);
		GuiTextureSizer (Title, 360, 163);
		GuiTextureSizer (RetryButton, 124.5f, 126f);
		GuiTextureSizer (Mgames, 83, 84);
		GuiTextureSizer (Home, 83, 84);
		Invoke ("LevelFailAd", 0.6f);
		
		
		iTween.MoveTo (Board.gameObject, iTween.Hash 
				("x", 0.165f, "y", 0.2f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		
		iTween.MoveTo (Title.gameObject, iTween.Hash 
				("x", 0.35f, "y", 0.7f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		
		iTween.MoveTo (Mgames.gameObject, iTween.Hash 
				("x", 0.65f, "y", 0.4f, "time", 0.1, "delay", 0.3, "easetype", "spring"));
		
		iTween.MoveTo (RetryButton.gameObject, iTween.Hash 
				("x", 0.45f, "y", 0.43f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
		
		iTween.MoveTo (Home.gameObject, iTween.Hash 
				("x", 0.285f, "y", 0.4f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
	}


	void LevelFailAd ()
	{
		print (" add in Level Fail");
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page);
	}


	void Update ()
	{	
		InputActions ();
	}

	void InputActions ()
	{
		// Retry and more games are blocked while the more-games view is showing. Home, checked
		// separately below, works even then.
		if (Input.GetMouseButtonDown (0) && !WebViewTest.ismoreGamesShowing) {
			if (RetryButton.GetScreenRect ().Contains (Input.mousePosition)) {
				// Loading.LevelToGo is not changed here, so the Loading scene gets the value it
				// last held.
				Application.LoadLevel ("Loading");
			}
			if (Mgames.GetScreenRect ().Contains (Input.mousePosition)) {
				gameConfigs.moreGames ();
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			if (Home.GetScreenRect ().Contains (Input.mousePosition)) {
				Application.LoadLevel ("Menu");
				
			}
		}
	}
	
	void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		guiTexture.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		
	}
	
}

/*
 * Runs a pause menu built from GUI textures. A click on the pause button freezes time and shows
 * the board and buttons, and clicks on those buttons then resume, restart the current scene or go
 * to the menu. Time.timeScale at 0 is the shared state that marks the game as paused, and the menu
 * buttons act only while it is 0. Start scales every texture from the 1280x800 layout and then
 * hides the menu.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
		public GUITexture PauseHUD;
		public GUITexture Resume;
		public GUITexture Restart;
		public GUITexture HomePause;
		public GUITexture PauseBoard;
		public GameObject Hiding;
		private float buildTexPageWidth = 1280;
		private float buildTexPageHeight = 800;
		void Start ()
		{
				GuiTextureSizer (PauseHUD, 66.4f, 67.200005f);
				GuiTextureSizer (Resume, 83, 84);
				GuiTextureSizer (Restart, 83, 84);
				GuiTextureSizer (HomePause, 83, 84);
				GuiTextureSizer (PauseBoard, 683.2f, 408);
				HidePauseScreen ();
		}

		void Update ()
		{		
				InputActions ();
		}

		void InputActions ()
		{
				if (Input.GetMouseButtonDown (0)) {
						// Pausing is refused once the level is completed or while
						// Controller.pausebool is true.
						if (PauseHUD.GetScreenRect ().Contains (Input.mousePosition) && !GameManager.LevelCompleted && Controller.pausebool == false) {
								ShowPauseScreen ();
								Time.timeScale = 0;
								// Hiding is switched off while paused and back on at resume;
								// restart and home load a scene without switching it back on here.
								Hiding.SetActive (false);
								Debug.Log ("pause clicked");
						}
			
						if (Resume.GetScreenRect ().Contains (Input.mousePosition) && Time.timeScale == 0) {
								HidePauseScreen ();
								Time.timeScale = 1;
								Hiding.SetActive (true);
						}
			
						if (HomePause.GetScreenRect ().Contains (Input.mousePosition) && Time.timeScale == 0) {
								// Time scale is global across scenes, so it is set back to 1
								// before loading to keep the next scene from starting frozen.
								Time.timeScale = 1;
								Application.LoadLevel ("Menu");
						}
			
						if (Restart.GetScreenRect ().Contains (Input.mousePosition) && Time.timeScale == 0) {
								Time.timeScale = 1;
								HidePauseScreen ();
								// Reloads the scene that is currently open, by its index.
								Application.LoadLevel (Application.loadedLevel);
						}
				}
		}

		void HidePauseScreen ()
		{
				Resume.gameObject.SetActive (false);
				Restart.gameObject.SetActive (false);
				HomePause.gameObject.SetActive (false);
				PauseBoard.gameObject.SetActive (false);
		}

		void ShowPauseScreen ()
		{
				Resume.gameObject.SetActive (true);
				Restart.gameObject.SetActive (true);
				HomePause.gameObject.SetActive (true);
				PauseBoard.gameObject.SetActive (true);
		}

		void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight)
		{
				guiTexture.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		}
}

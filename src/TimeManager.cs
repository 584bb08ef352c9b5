/*
 * Counts Seconds down each frame, shows the truncated value, and loads LevelFail at zero unless
 * the level is complete.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
	public GUIText TimeText;
	public float Seconds = 120;

	void Update ()
	{
		Seconds -= Time.deltaTime;
		if (Seconds <= 0) {
			Seconds = 0;
			if (!GameManager.LevelCompleted) {
				Application.LoadLevel ("LevelFail");
			}
		}
		TimeText.text = ((int)Seconds).ToString ();
	}
}

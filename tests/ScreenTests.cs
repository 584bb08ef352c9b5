/*
 * Checks the screens around the levels through the same example host: level selection, the loading
 * screen, level complete and level fail. Each test saves prefs first, loads a screen, waits past
 * delayed calls and clicks its buttons. It then checks the prefs, the printed stub calls and the
 * scene that loads next.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : HostTest
{
	[Fact]
	public void LevelSelectionOpensAnUnlockedLevel ()
	{
		Do ("load LevelSelection");
		// With no LevelUnlock saved on a fresh start, loading the selection screen is expected to
		// set it to 1, so levels1 shows and levels2 stays hidden.
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelUnlock"));
		Assert.NotNull (GameObject.Find ("levels1"));
		Assert.Null (GameObject.Find ("levels2"));
		Do ("wait 1.1");
		Assert.Contains ("[ads] LEVELCOMPLETE page", Printed);
		Assert.Contains ("[ads] G+ bar hidden", Printed);
		Do ("click levels2");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Do ("click levels1");
		Assert.Contains ("[sound] Button", Printed);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("level1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionShowsTheSavedUnlocksAndGoesBack ()
	{
		Do ("set LevelUnlock 5", "load LevelSelection");
		Assert.NotNull (GameObject.Find ("levels5"));
		Assert.Null (GameObject.Find ("levels6"));
		Do ("click backGui");
		Assert.Equal ("CrocSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingOpensTheSceneOfTheLevel ()
	{
		Do ("set Level 3", "load Loading");
		Assert.Equal ("level1", Application.loadedLevelName);
		Assert.Equal ("level1", Loading.LevelToGo);
		Do ("set Level 4", "load Loading");
		Assert.Equal ("level2", Application.loadedLevelName);
		Assert.Equal ("level2", Loading.LevelToGo);
	}

	[Fact]
	public void LevelCompleteAddsTheScoreAndUnlocksTheNextLevel ()
	{
		Do ("set Level 2", "set LevelScore 300", "set totalscore 1000", "set LevelUnlock 2", "load LevelComplete");
		// The 1000 saved plus the level's 300 gives the 1300 expected in totalscore and on the
		// leaderboard. LevelUnlock goes from 2 to 3, one past the level just finished.
		Assert.Equal (1300, PlayerPrefs.GetInt ("totalscore"));
		Assert.Equal (new[] { ": 300", ": 1300", "SCORE", "TOTAL SCORE" }, new[] { Text ("ScoreText"), Text ("totalscore"), Text ("scoreGui"), Text ("totalGui") });
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelUnlock"));
		Assert.Contains ("[Play Games] score 1300 submitted to " + GSConfig.LB_1, Printed);
		// The achievement for level 2 is expected only after the 1.1 s wait, together with the
		// LEVELCOMPLETE ad page.
		Do ("wait 1.1");
		Assert.Contains ("[ads] LEVELCOMPLETE page", Printed);
		Assert.Contains ("[Play Games] achievement ACH_LEVEL_2 unlocked", Printed);
		Do ("click NextButton", "show");
		Assert.Contains ("[sound] Button", Printed);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Contains ("ComeFrom = LevelComplete", Printed);
		Assert.Equal ("CrocSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteButtons ()
	{
		Do ("set Level 2", "load LevelComplete", "wait 1.1", "click MGames", "click Share", "click Achieve", "click Achieve", "click LBoard");
		Assert.Contains ("[ads] more games", Printed);
		Assert.Contains ("[ads] share", Printed);
		Assert.Contains ("[Play Games] signed in", Printed);
		Assert.Matches ("achievements: .*ACH_LEVEL_2", Printed);
		Assert.Contains ("[Play Games] leaderboard " + GSConfig.LB_1 + ": ", Printed);
		Do ("click Replay");
		Assert.Equal ("CrocSelection", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Do ("load LevelComplete", "wait 1", "click Home");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ReplayingAnOlderLevelKeepsTheUnlocks ()
	{
		Do ("set Level 2", "set LevelUnlock 5", "load LevelComplete");
		// An unlock already past the finished level is expected to stay at 5, not drop to 3.
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelUnlock"));
	}

	[Fact]
	public void LastLevelShowsGameWinAndNoNext ()
	{
		// Level 15 matches the last of the 15 ACH_LEVEL ids. GetScreenRect adds pixelInset.y to
		// the position's y times the 800-pixel screen height, so a negative y puts Title off the
		// screen while GameWin stays on it.
		Do ("set Level 15", "load LevelComplete", "wait 1", "click NextButton");
		Assert.Contains ("NextButton is off the screen", Printed);
		Assert.Equal ("LevelComplete", Application.loadedLevelName);
		Assert.True (GameObject.Find ("GameWin").GetComponent<GUITexture> ().GetScreenRect ().y > 0);
		Assert.True (GameObject.Find ("Title").GetComponent<GUITexture> ().GetScreenRect ().y < 0);
	}

	[Fact]
	public void LevelFailAddsTheScoreAndRetries ()
	{
		Do ("set Level 3", "set LevelScore 200", "set totalscore 1000", "load LevelFail", "wait 1", "click Mgames");
		// The 1000 saved plus the 200 scored gives 1200. With Level 3 the retry is expected to
		// open level1, the same scene Loading picks for that level.
		Assert.Equal (1200, PlayerPrefs.GetInt ("totalscore"));
		Assert.Contains ("[ads] LEVELFAIL page", Printed);
		Assert.Contains ("[ads] more games", Printed);
		Do ("click RetryButton");
		Assert.Equal ("level1", Application.loadedLevelName);
		Do ("load LevelFail", "wait 1", "click Home");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}
}

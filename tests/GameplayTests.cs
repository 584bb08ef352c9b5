/*
 * Plays levels 1 and 2 through the example host and checks the HUD texts, GameManager's counters
 * and flags, the timer, pausing, and the scene each outcome loads. HostTest gives each test a
 * fresh start and captures console output, so the sounds and ad calls that the stubs print can be
 * asserted. Tests run one at a time because the stub engine keeps its scenes, objects, clock and
 * prefs in static fields that every test shares.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game afresh in the example host and plays it with the host's commands.
public abstract class HostTest
{
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// Resets static state that outlives a test: Time.timeScale is static, and at 0 the host's
	/// frames get no game time and run no Invoke calls, while a pausebool left true makes pausing
	/// refused.
	/// </summary>
	protected HostTest ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Controller.pausebool = false;
		Host.Do ("load Menu");
	}

	protected static void Do (params string[] lines)
	{
		foreach (var line in lines)
			Host.Do (line);
	}

	protected static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<GUIText> ().text;
	}

	protected string Printed { get { return output.ToString (); } }
}

public class GameplayTests : HostTest
{
	[Fact]
	public void LevelStartSetsTheTargetsOfTheLevel ()
	{
		// The four counts add up as 3 + 1 + 3 + 3 = 10, the total shown. The 500 saved in
		// LevelScore is expected back at 0, and CurrentLevel at 2 although Level is set to 3.
		Do ("set Level 3", "set LevelScore 500", "load level2");
		Assert.Equal (new[] { "0/3", "0/1", "0/3", "0/3", "10", "    / 10", "0", "0" },
			new[] { Text ("treestext"), Text ("villlastext"), Text ("enemytext"), Text ("carstext"), Text ("totaltext"), Text ("TotalTargetText"), Text ("DestoyrdText"), Text ("ScoreHUD") });
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelScore"));
		Assert.Equal (2, GameManager.CurrentLevel);
		Assert.Contains ("[ads] INGAME page", Printed);
	}

	[Fact]
	public void LevelCompletesWhenEveryTargetIsDestroyed ()
	{
		Do ("set Level 1", "load level1", "click NextButton", "hit PowerPole1", "target 1", "target 1", "target 2", "target 3");
		Assert.Equal ("level1", Application.loadedLevelName);
		Assert.Equal ("3", Text ("DestoyrdText"));
		Assert.Equal ("100", Text ("ScoreHUD"));
		Assert.False (GameManager.LevelCompleted);
		// Completion is expected to be flagged within 0.8 s of the last target while level1 is
		// still loaded. The Congrats sound and the switch to LevelComplete come only after a
		// further 0.4 s.
		Do ("target 4", "wait 0.8");
		Assert.True (GameManager.LevelCompleted);
		Assert.Equal ("level1", Application.loadedLevelName);
		Do ("wait 0.4");
		Assert.Contains ("[sound] Congrats", Printed);
		Assert.Equal ("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void NextButtonOpensLevelCompleteOnceCompleted ()
	{
		Do ("set Level 1", "load level1", "target 1", "target 2", "target 3", "target 4", "click NextButton");
		Assert.Equal ("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void TimerCountsDownWhileNotPausedAndFailsTheLevel ()
	{
		Do ("set Level 1", "load level1", "wait 2");
		// Pausing sets Time.timeScale to 0, so the host's frames get a deltaTime of 0 and the
		// clock stays at 117 through the 3 s spent paused.
		Assert.Equal ("117", Text ("TimeText"));
		Do ("click PauseHUD", "wait 3");
		Assert.Equal ("117", Text ("TimeText"));
		Do ("click Resume");
		GameObject.Find ("GameManager").GetComponent<TimeManager> ().Seconds = 1;
		Do ("wait 1.2");
		Assert.Equal ("LevelFail", Application.loadedLevelName);
	}

	[Fact]
	public void TimerRunningOutAfterCompletionDoesNotFail ()
	{
		Do ("set Level 1", "load level1", "target 1", "target 2", "target 3", "target 4");
		GameObject.Find ("GameManager").GetComponent<TimeManager> ().Seconds = 0.3f;
		Do ("wait 1.5");
		Assert.Equal ("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void PauseAndResume ()
	{
		Do ("set Level 1", "load level1");
		Assert.Null (GameObject.Find ("PauseBoard"));
		Do ("click Resume");
		Assert.NotNull (GameObject.Find ("Hiding"));
		Do ("click PauseHUD");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (GameObject.Find ("PauseBoard"));
		Assert.NotNull (GameObject.Find ("Resume"));
		Assert.Null (GameObject.Find ("Hiding"));
		Do ("click Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("PauseBoard"));
		Assert.NotNull (GameObject.Find ("Hiding"));
	}

	[Fact]
	public void PauseIsRefusedWhenCompletedOrWhileThePlayerHoldsIt ()
	{
		Do ("set Level 1", "load level1");
		Controller.pausebool = true;
		Do ("click PauseHUD");
		Assert.Equal (1, Time.timeScale);
		Controller.pausebool = false;
		Do ("target 1", "target 2", "target 3", "target 4", "click PauseHUD");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("PauseBoard"));
	}

	[Fact]
	public void PauseRestartsTheLevelOrGoesHome ()
	{
		Do ("set Level 2", "load level2");
		var manager = GameObject.Find ("GameManager");
		Do ("click PauseHUD", "click Restart");
		// The old GameManager fails the bool test because Application.Load destroys every object
		// before it rebuilds the scene, so level2 comes back with new objects and the time scale
		// at 1.
		Assert.False (manager);
		Assert.Equal ("level2", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Do ("click PauseHUD", "click HomePause");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PlayerHittingAPowerPoleBurnsIt ()
	{
		Do ("set Level 1", "load level1", "hit PowerPole1");
		Assert.True (GameObject.Find ("Magma Burst").particleSystem.isPlaying);
		Assert.Null (GameObject.Find ("PowerPole1"));
		Assert.Equal (100, PlayerPrefs.GetInt ("LevelScore"));
		Assert.Equal (1, GameManager.TargetsFinished);
	}

	[Fact]
	public void SomethingElseHittingAPowerPoleChangesNothing ()
	{
		Do ("set Level 1", "load level1");
		// Sends the collision straight to the pole's scripts with Magma Burst as the other object.
		// The 0.1 s wait lets Update and due Invoke calls run before the checks that nothing
		// burned or scored.
		GameObject.Find ("PowerPole2").SendMessage ("OnCollisionEnter", new Collision { gameObject = GameObject.Find ("Magma Burst") });
		Do ("wait 0.1");
		Assert.NotNull (GameObject.Find ("PowerPole2"));
		Assert.False (GameObject.Find ("Magma Burst").particleSystem.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelScore"));
	}
}

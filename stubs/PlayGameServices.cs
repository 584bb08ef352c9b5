// Stand-in for the Google Play Games plugin: no sign-in service behind it. authenticate signs the player in,
// scores and achievements are kept in memory, and each call prints one line.
using System.Collections.Generic;
using UnityEngine;

public class PlayGameServices
{
	static bool signedIn;
	static Dictionary<string, long> scores = new Dictionary<string, long> ();
	static List<string> achievements = new List<string> ();

	public static bool isSignedIn ()
	{
		return signedIn;
	}

	public static void authenticate ()
	{
		signedIn = true;
		Debug.Log ("[Play Games] signed in");
	}

	public static void submitScore (string leaderboardId, long score)
	{
		if (!scores.ContainsKey (leaderboardId) || scores [leaderboardId] < score)
			scores [leaderboardId] = score;
		Debug.Log ("[Play Games] score " + score + " submitted to " + leaderboardId);
	}

	public static void showLeaderboard (string leaderboardId)
	{
		Debug.Log ("[Play Games] leaderboard " + leaderboardId + ": " + (scores.ContainsKey (leaderboardId) ? scores [leaderboardId] : 0));
	}

	public static void unlockAchievement (string achievementId)
	{
		if (!achievements.Contains (achievementId))
			achievements.Add (achievementId);
		Debug.Log ("[Play Games] achievement " + achievementId + " unlocked");
	}

	public static void showAchievements ()
	{
		Debug.Log ("[Play Games] achievements: " + string.Join (", ", achievements));
	}
}

// Stand-in for the publisher's ad and more-games SDK (gameConfigs, GameConfigs2015, WebViewTest):
// no ads and no web view behind it; each call prints one line.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	// The SDK's object from the game's first scene, live from the start.
	public static gameConfigs mee = new gameConfigs ();
	public static string INGAME_page = "INGAME", LEVELCOMPLETE_page = "LEVELCOMPLETE", LEVELFAIL_page = "LEVELFAIL";

	public void runActions (string page)
	{
		print ("[ads] " + page + " page");
	}

	public void hideGplusBar ()
	{
		print ("[ads] G+ bar hidden");
	}

	public static void moreGames ()
	{
		print ("[ads] more games");
	}
}

public class GameConfigs2015
{
	public static void shareNew ()
	{
		Debug.Log ("[ads] share");
	}
}

public class WebViewTest
{
	public static bool ismoreGamesShowing;
}

// The example host: plays Unity's part for the game. It holds the scenes, created in code as Unity's scene
// files would hold them, runs the frames and takes the typed commands of the README, one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Fill only gives objects to fields of these types, or arrays of them; every other field is
	/// left as it is.
	/// </summary>
	static readonly Type[] filled = { typeof (GUITexture), typeof (GUIText), typeof (GameObject), typeof (ParticleSystem) };

	/// <summary>
	/// Adds each scene to Player.scenes in the order written, each with code that builds that
	/// scene's objects.
	/// </summary>
	static Host ()
	{
		Scene ("Menu", () => {});
		Scene ("CrocSelection", () => {});
		Scene ("LevelSelection", () => {
			// With a count of 16, Fill makes levels0 to levels15; the loop places only 1 to 15.
			var selection = Script<LevelSelection> ("LevelSelection", 16);
			// Puts the buttons in a grid of five per row. For i = 7: column (6 % 5) = 1 gives x
			// 0.22, row 6 / 5 = 1 gives y 0.45.
			for (int i = 1; i <= 15; i++)
				selection.levels [i].transform.position = new Vector3 (0.02f + 0.2f * ((i - 1) % 5), 0.7f - 0.25f * ((i - 1) / 5), 0);
			selection.backGui.transform.position = new Vector3 (0.92f, 0.88f, 0);
		});
		Scene ("Loading", () => Script<Loading> ("Loading"));
		Scene ("level1", Level);
		Scene ("level2", Level);
		// OffScreen moves every GUITexture object in the scene to (-1, -1). GameWin is then
		// hidden.
		Scene ("LevelComplete", () => OffScreen (Script<LevelComplete> ("LevelComplete")).GameWin.gameObject.SetActive (false));
		Scene ("LevelFail", () => OffScreen (Script<LevelFail> ("LevelFail")));
	}

	static void Main ()
	{
		Application.LoadLevel (0);
		// Runs the frames of the first scene before any command is read.
		Frames ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// A failing command only prints its message, and reading goes on with the next line.
			try {
				Do (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	public static void Do (string line)
	{
		// Splits at the first space only, so the argument keeps its own spaces, as "set KEY N"
		// needs.
		var words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "load":
			Application.LoadLevel (arg);
			break;
		case "click":
			var rect = Named (arg).GetComponent<GUITexture> ().GetScreenRect ();
			// Clicks the centre of the texture's screen rect, and only if that point lies inside
			// the screen.
			var point = new Vector3 (rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
			if (point.x < 0 || point.y < 0 || point.x >= Screen.width || point.y >= Screen.height)
				Console.WriteLine (arg + " is off the screen");
			else
				Player.Click (point);
			break;
		case "wait":
			// the last of the frames is the one every command ends with
			for (int i = 1; i < float.Parse (arg) * 30; i++)
				Player.Frame (1f / 30);
			break;
		case "hit":
			// Sends a collision from the object named "Player" to the named object.
			Named (arg).SendMessage ("OnCollisionEnter", new Collision { gameObject = GameObject.Find ("Player") });
			break;
		case "target":
			// For an N that has no matching static field, field is null and the command fails with
			// an exception.
			var field = typeof (GameManager).GetField ("target" + int.Parse (arg) + "Destroyed");
			field.SetValue (null, (int)field.GetValue (null) + 1);
			GameObject.Find ("GameManager").SendMessage ("CheckLevelComplete");
			break;
		case "set":
			var pair = arg.Split (' ');
			// A pair without a value makes pair[1] throw.
			PlayerPrefs.SetInt (pair [0], int.Parse (pair [1]));
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("commands: load SCENE, click NAME, wait SECONDS, hit NAME, target N, set KEY N, show");
			break;
		}
		// Every command, including an unknown one, ends by running frames until Player.Frame
		// returns false.
		Frames ();
	}

	static void Frames ()
	{
		while (Player.Frame (1f / 30)) {
		}
	}

	static GameObject Named (string name)
	{
		// If two objects share a name, the first one in Player.objects is used.
		var found = Player.objects.FirstOrDefault (o => o.name == name);
		if (found == null)
			throw new ArgumentException ("no object named " + name);
		return found;
	}

	static void Show ()
	{
		Console.WriteLine (Application.loadedLevelName + " timeScale " + Time.timeScale);
		foreach (var o in Player.objects) {
			string line = o.name + (o.activeInHierarchy ? " active" : " inactive");
			var text = o.GetComponent<GUIText> ();
			if (text)
				line += " text \"" + text.text + "\"" + (text.enabled ? " enabled" : " disabled");
			if (o.GetComponent<GUITexture> ())
				line += " rect " + o.GetComponent<GUITexture> ().GetScreenRect ();
			if (o.particleSystem)
				line += o.particleSystem.isPlaying ? " playing" : " not playing";
			Console.WriteLine (line);
		}
		foreach (var pref in PlayerPrefs.prefs)
			Console.WriteLine (pref.Key + " = " + pref.Value);
	}

	static void Scene (string name, Action create)
	{
		Player.scenes.Add (Tuple.Create<string, Action> (name, () => {
			// Each scene gets a camera tagged MainCamera before its own objects are made.
			new GameObject ("Main Camera").tag = "MainCamera";
			create ();
		}));
	}

	static void Level ()
	{
		var manager = Script<GameManager> ("GameManager");
		// Adds the pause and timer scripts to the GameManager object and fills them with no count,
		// so any array fields are left empty.
		var pause = Fill (manager.gameObject.AddComponent<PauseGame> ());
		var timer = Fill (manager.gameObject.AddComponent<TimeManager> ());
		// The timer starts disabled, so its countdown does not run straight away.
		timer.enabled = false;
		// The chained assignment gives the time frame and the time text the same position.
		manager.TimeFrame.transform.position = timer.TimeText.transform.position = new Vector3 (0.02f, 0.9f, 0);
		manager.ScoreFrame.transform.position = new Vector3 (0.3f, 0.9f, 0);
		manager.TargetIcon.transform.position = new Vector3 (0.58f, 0.9f, 0);
		pause.PauseHUD.transform.position = new Vector3 (0.93f, 0.88f, 0);
		pause.Resume.transform.position = new Vector3 (0.3f, 0.5f, 0);
		pause.Restart.transform.position = new Vector3 (0.45f, 0.5f, 0);
		pause.HomePause.transform.position = new Vector3 (0.6f, 0.5f, 0);
		// The "hit" command looks this object up by the name "Player".
		new GameObject ("Player").AddComponent<Controller> ().gameObject.tag = "Player";
		new GameObject ("Magma Burst").AddComponent<ParticleSystem> ();
		for (int i = 1; i <= 3; i++)
			new GameObject ("PowerPole" + i).AddComponent<PowerPoleEffect> ();
	}

	static T Script<T> (string name, int count = 0) where T : MonoBehaviour
	{
		return Fill (new GameObject (name).AddComponent<T> (), count);
	}

	// Fills each public GUITexture, GUIText, GameObject and ParticleSystem field of the script, arrays too,
	// with a new object named after the field (array elements after the field and index).
	static T Fill<T> (T script, int count = 0) where T : MonoBehaviour
	{
		foreach (var field in typeof (T).GetFields ()) {
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
			if (!filled.Contains (type))
				continue;
			if (field.FieldType.IsArray) {
				// The array has count elements, so a count of 0 gives an empty array.
				var array = Array.CreateInstance (type, count);
				for (int i = 0; i < count; i++)
					array.SetValue (Make (field.Name + i, type), i);
				field.SetValue (script, array);
			} else {
				field.SetValue (script, Make (field.Name, type));
			}
		}
		return script;
	}

	static object Make (string name, Type type)
	{
		var made = new GameObject (name);
		// For a GameObject field the new object itself is returned; for other types, the component
		// added to it is returned.
		return type == typeof (GameObject) ? made : (object)made.AddComponent (type);
	}

	static T OffScreen<T> (T script)
	{
		// Moves all GUITexture objects in the loaded scene, not only those that belong to script.
		foreach (var o in Player.objects.Where (o => o.GetComponent<GUITexture> ()))
			o.transform.position = new Vector3 (-1, -1, 0);
		return script;
	}
}

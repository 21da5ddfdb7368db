// A short host example that does the engine's part: it builds the scenes, runs the frames, takes
// the user's input as typed commands (see README.md) and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Assets.Scripts.multiplayer;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Host
{
	public const float step = 1 / 60f;

	public static void Main ()
	{
		Console.WriteLine (start ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length > 0) {
				Console.WriteLine ("> " + line);
				Console.WriteLine (command (line));
			}
		}
	}

	public static string start ()
	{
		Scenes.register ();
		Engine.loadScene ("Menu");
		return settle (0.5f);
	}

	// Acts as the user, runs frames until the dice rest and no received message waits, then
	// returns the screen.
	public static string command (string line)
	{
		string[] words = line.Trim ().Split (' ');
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		switch (words [0]) {
		case "click":
			click (rest);
			break;
		case "die":
			foreach (RollingDie die in Dice.allDice) {
				if (die.index == int.Parse (rest)) {
					tapAt (die.gameObject);
				}
			}
			break;
		case "gui":
			pressGui (rest, 0);
			break;
		case "pick":
			pressGui (rest, 1);
			break;
		case "clear":
			pressGui (rest, -1);
			break;
		case "swipe":
			return swipe (number (words [1]), number (words [2]), number (words [3]), number (words [4]));
		case "key":
			Input.feedKeyUp ((KeyCode)Enum.Parse (typeof(KeyCode), rest));
			break;
		case "wait":
			run (number (rest));
			break;
		case "invite":
			PlayGamesPlatform.Instance.RealTime.deliverInvitation (rest);
			break;
		case "receive":
			PlayGamesPlatform.Instance.RealTime.deliverMessage (rest);
			break;
		case "leave":
			PlayGamesPlatform.Instance.RealTime.opponentLeaves ();
			break;
		default:
			return "unknown command: " + words [0];
		}
		return settle (1);
	}

	static float number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	static void run (float seconds)
	{
		for (float t = 0; t < seconds && !Engine.quit; t += step) {
			Engine.frame (step);
		}
	}

	static string settle (float atLeast)
	{
		run (atLeast);
		for (float t = 0; t < 30 && !Engine.quit && busy (); t += step) {
			Engine.frame (step);
		}
		return screen ();
	}

	static bool busy ()
	{
		// Dice of an earlier game stay listed until the next game clears them.
		return Engine.sceneName == "Game" && (Dice.rolling || NetworkConnectionController.instance.waitingCount () > 0);
	}

	// A button is pressed as on a screen; an object without one is tapped where it stands.
	static void click (string name)
	{
		GameObject target = find (name);
		if (target == null) {
			return;
		}
		Button button = target.GetComponent<Button> ();
		if (button == null) {
			tapAt (target);
		} else if (button.interactable && button.enabled) {
			button.onClick.Invoke ();
		}
	}

	// By name, else the button showing a sprite of that name (the emotes).
	static GameObject find (string name)
	{
		GameObject found = GameObject.Find (name);
		if (found != null) {
			return found;
		}
		foreach (GameObject o in Engine.sceneObjects ()) {
			Image image = o.GetComponent<Image> ();
			if (o.activeInHierarchy && o.GetComponent<Button> () != null && image != null && image.sprite != null && image.sprite.name == name) {
				return o;
			}
		}
		return null;
	}

	static void tapAt (GameObject o)
	{
		Engine.tap (Camera.main.WorldToScreenPoint (o.transform.position));
	}

	// offset 0: the button with this text; 1: the button after the label with this text (a row's
	// score); -1: the button before it (the row's X).
	static void pressGui (string text, int offset)
	{
		List<GUIControl> controls = GUI.controls;
		for (int i = 0; i < controls.Count; i++) {
			int target = i + offset;
			if (controls [i].text == text && controls [i].isButton == (offset == 0) && target >= 0 && target < controls.Count && controls [target].isButton) {
				GUI.press (target);
				return;
			}
		}
	}

	static string swipe (float x1, float y1, float x2, float y2)
	{
		Input.feedTouch (TouchPhase.Began, new Vector2 (x1, y1));
		Engine.frame (step);
		for (int i = 1; i <= 3; i++) {
			Input.feedTouch (TouchPhase.Moved, new Vector2 (x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4));
			Engine.frame (step);
		}
		Input.feedTouch (TouchPhase.Ended, new Vector2 (x2, y2));
		Engine.frame (step);
		return settle (1);
	}

	// Active texts, images, buttons and objects with colliders, the IMGUI controls of the last
	// frame, and what the stand-ins printed.
	public static string screen ()
	{
		StringBuilder s = new StringBuilder ();
		s.AppendLine ("== " + Engine.sceneName + " ==  players " + Game.getPresetPlayerCount () + ", mode " + (Game.getPresetGameMode () == Game.GAME_MODE_PLUS ? "plus" : "classic") + ", coins " + StoreAssets.getCoinBalance ());
		foreach (GameObject o in Engine.sceneObjects ().ToArray ()) {
			if (!o.activeInHierarchy) {
				continue;
			}
			Text text = o.GetComponent<Text> ();
			if (text != null && text.enabled && text.text.Length > 0) {
				string color = text.color.r == text.color.g && text.color.g == text.color.b ? "" : " " + text.color;
				s.AppendLine ("  " + o.name + ": \"" + text.text.Replace ("\n", "\n    ") + "\"" + color);
			}
			Image image = o.GetComponent<Image> ();
			if (image != null && image.enabled && o.GetComponent<Button> () == null) {
				s.AppendLine ("  " + o.name + " shows " + (image.sprite == null ? "its image" : image.sprite.name));
			}
			Button button = o.GetComponent<Button> ();
			if (button != null) {
				string label = image != null && image.sprite != null ? o.name + " " + image.sprite.name : o.name;
				s.AppendLine ("  [" + label + "]" + (button.interactable ? "" : " (disabled)"));
			}
			Light light = o.GetComponent<Light> ();
			Twirl twirl = o.GetComponent<Twirl> ();
			if (light != null) {
				s.AppendLine (string.Format (CultureInfo.InvariantCulture, "  {0} glows {1:F2}", o.name, light.intensity));
			}
			if (twirl != null && twirl.enabled) {
				s.AppendLine (string.Format (CultureInfo.InvariantCulture, "  {0} twirls {1:F0} degrees", o.name, twirl.angle));
			}
			if (o.GetComponent<BounceScript> () != null) {
				s.AppendLine (string.Format (CultureInfo.InvariantCulture, "  {0} bounces at height {1:F1}", o.name, o.transform.position.y));
			}
			Collider collider = o.GetComponent<Collider> ();
			if (collider != null && collider.enabled && o.name != "Table" && Camera.main != null) {
				Vector3 p = Camera.main.WorldToScreenPoint (o.transform.position);
				Die die = o.GetComponent<Die> ();
				s.AppendLine (string.Format (CultureInfo.InvariantCulture, "  {0} at ({1:F0}, {2:F0}){3}", o.name, p.x, p.y, die == null ? "" : " shows " + die.value));
			}
		}
		s.Append (gui ());
		string last = null;
		int repeats = 0;
		foreach (string line in Engine.takeReports ()) {
			if (line == last) {
				repeats++;
				continue;
			}
			flush (s, last, repeats);
			last = line;
			repeats = 1;
		}
		flush (s, last, repeats);
		return s.ToString ().TrimEnd ();
	}

	static void flush (StringBuilder s, string line, int repeats)
	{
		if (line != null) {
			s.AppendLine ("  * " + line + (repeats > 1 ? " (x" + repeats + ")" : ""));
		}
	}

	// A score sheet row reads "[X] name [score]"; a line holds one row.
	static string gui ()
	{
		StringBuilder s = new StringBuilder ();
		int items = 0;
		foreach (GUIControl c in GUI.controls) {
			if (items >= 2) {
				s.AppendLine ();
				items = 0;
			}
			s.Append (items == 0 ? "  | " : " ");
			s.Append (c.isButton ? "[" + c.text + "]" : c.text);
			if (!(c.isButton && c.text == "X")) {
				items++;
			}
		}
		return items > 0 || s.Length > 0 ? s.AppendLine ().ToString () : "";
	}
}

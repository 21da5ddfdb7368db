// Shared set-up for every test: a fresh engine, the host's menu loaded, and helpers that act as
// the user (through Host.command) or lay the thrown dice on chosen faces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Assets.Scripts.multiplayer;
using GooglePlayGames;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class HostTest
{
	protected readonly string menu;
	// Every screen the host printed in this test.
	static readonly StringBuilder printed = new StringBuilder ();

	protected HostTest ()
	{
		Engine.reset ();
		PlayGamesPlatform.reset ();
		// Game statics that outlive a scene, as an app restart would clear them.
		Dice.allDice.Clear ();
		setStatic (typeof(GoogleMobileAdsDemoScript), "disableGlobal", false);
		setStatic (typeof(ThrowingDiceMessage), "lastReceivedMessageID", 0);
		((Dictionary<string, int>)typeof(StoreInventory).GetField ("balances", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null)).Clear ();
		Application.platform = RuntimePlatform.Android;
		Application.systemLanguage = SystemLanguage.English;
		NetworkConnectionController.enabled = false;
		UnityEngine.Random.seed = 12345;
		menu = Host.start ();
		printed.Clear ().AppendLine (menu);
	}

	static void setStatic (Type type, string field, object value)
	{
		type.GetField (field, BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, value);
	}

	protected static string cmd (string line)
	{
		string screen = Host.command (line);
		printed.AppendLine (screen);
		return screen;
	}

	protected static GameObject find (string name) { return GameObject.Find (name); }

	protected static string text (string name) { return find (name).GetComponent<Text> ().text; }

	protected static Button button (string name) { return find (name).GetComponent<Button> (); }

	// How often the stand-ins printed this line in the test, the reports of the frames since the
	// last screen included.
	protected static int reported (string line)
	{
		foreach (string report in Engine.takeReports ()) {
			printed.AppendLine ("* " + report);
		}
		return Array.FindAll (printed.ToString ().Split ('\n'), l => l.Trim () == "* " + line).Length;
	}

	// The texts of the active labels built from the YourTurn asset (the HUD's turn and message).
	protected static List<string> hud ()
	{
		return Engine.sceneObjects ().FindAll (o => o.name == "YourTurn(Clone)" && o.activeInHierarchy).ConvertAll (o => o.GetComponent<Text> ().text);
	}

	// A row of the score sheet as the last frame drew it: "Ones [3]" when it can be picked,
	// "[X] Ones 3" with its clear button, null while the sheet is closed.
	protected static string row (string name)
	{
		List<GUIControl> c = GUI.controls;
		int i = c.FindIndex (x => x.text == name && !x.isButton);
		if (i < 0 || i + 1 == c.Count) {
			return null;
		}
		string clear = i > 0 && c [i - 1].isButton && c [i - 1].text == "X" ? "[X] " : "";
		return clear + name + " " + (c [i + 1].isButton ? "[" + c [i + 1].text + "]" : c [i + 1].text);
	}

	protected static RollingDie die (int index) { return Game.Instance.getDie ((byte)index); }

	// Rotation that turns this face up (face 5 is local +y); another value tilts the die.
	protected static Quaternion face (int value)
	{
		switch (value) {
		case 1: return Quaternion.Euler (-90, 0, 0);
		case 2: return Quaternion.Euler (180, 0, 0);
		case 3: return Quaternion.Euler (0, 0, -90);
		case 4: return Quaternion.Euler (0, 0, 90);
		case 6: return Quaternion.Euler (90, 0, 0);
		default: return Quaternion.identity;
		}
	}

	// Stops a thrown die and lays it on the table in its own column.
	protected static void place (RollingDie die, Quaternion rotation, float y = 2, bool pinned = false)
	{
		Rigidbody body = die.gameObject.GetComponent<Rigidbody> ();
		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
		body.isKinematic = pinned;
		die.gameObject.transform.position = new Vector3 (-20 + 10 * die.index, y, 10);
		die.gameObject.transform.rotation = rotation;
	}

	// Presses Roll as its button does and lets the dice leave the cup.
	protected static void startThrow ()
	{
		button ("Roll").onClick.Invoke ();
		Engine.frame (Host.step);
	}

	// A throw whose dice not kept land on these faces, in throw order.
	protected static string roll (params int[] faces)
	{
		startThrow ();
		int i = 0;
		foreach (RollingDie d in Dice.allDice) {
			if (!d.die.Saved) {
				place (d, face (faces [i++]));
			}
		}
		return cmd ("wait 0.5");
	}

	// One throw on these faces, then the row picked on the sheet.
	protected static string score (string row, params int[] faces)
	{
		roll (faces);
		if (!ScoreUI.instance.IsShowing) {
			cmd ("click Sheet");
		}
		return cmd ("pick " + row);
	}

	protected static ScoreResult result (int current, int max)
	{
		ScoreResult r = new ScoreResult ();
		r.CurrentScore = current;
		r.MaxScore = max;
		return r;
	}

	protected static string hex (EventMessage message) { return Convert.ToHexString (message.getTransferBuffer ()); }

	// The opponent's dice positions as sent in its ThrowingDiceMessage number n: die i rests at
	// (-20 + 10 i, 2, 10) showing faces [i].
	protected static string throwHex (int n, bool final, float time, params int[] faces)
	{
		MemoryStream bytes = new MemoryStream ();
		BinaryWriter w = new BinaryWriter (bytes);
		w.Write ((byte)3);
		w.Write (n);
		w.Write (time);
		w.Write (final);
		w.Write (faces.Length);
		for (int i = 0; i < faces.Length; i++) {
			Quaternion q = face (faces [i]);
			EventMessage.writeVector (w, new Vector3 (-20 + 10 * i, 2, 10));
			w.Write ((byte)i);
			w.Write (q.x);
			w.Write (q.y);
			w.Write (q.z);
			w.Write (q.w);
		}
		return Convert.ToHexString (bytes.ToArray ());
	}
}

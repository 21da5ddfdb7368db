// One test per job, named after it, each run as the user runs it from the host example.
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.multiplayer;
using Assets.Scripts.sounds;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// Each test starts from the menu that the harness constructor loaded. reported() counts lines over
/// the whole test, so a count that stays at 1 after a later step means no second report was made.
/// </summary>
public class JobTests : HostTest
{
	[Fact]
	public void localGameOfOnePlayer ()
	{
		// Clicking Mode before Play gives the classic game without power-ups. plusModePowerUps
		// shows that Play alone starts plus mode.
		cmd ("click Mode");
		cmd ("click Play");
		Assert.Null (find ("PowerUps"));
		// The first throw is on faces 1, 2, 3, 4, 6, which form no combination. The result label
		// lists the faces in die order.
		roll (1, 2, 3, 4, 6);
		Assert.Equal ("1, 2, 3, 4, 6", text ("DiceResult"));
		Assert.Equal ("choose a combination or roll the dices again", text ("Instruction"));
		// Once a throw is used, its attempt marker is hidden.
		Assert.False (find ("UI_Attempt0").GetComponent<Image> ().enabled);
		cmd ("click TakeDice1");
		Assert.True (die (0).die.Saved);
		cmd ("die 0");
		Assert.False (die (0).die.Saved);
		// Put back while still sliding to its slot: it stays where it lay.
		Vector3 spot = die (1).gameObject.transform.position;
		// This taps the die's slot on screen instead of using the click command, so only one frame
		// passes before the put-back.
		Engine.tap (Camera.main.WorldToScreenPoint (find ("TakeDice2").transform.position));
		Engine.frame (Host.step);
		cmd ("die 1");
		Assert.Equal (spot, die (1).gameObject.transform.position);
		// The second throw lands every free die on 2. The third throw, 6, 6, 6, 5, 5, uses up the
		// attempts, so the sheet opens by itself and only picking is offered.
		roll (2, 2, 2, 2, 2);
		roll (6, 6, 6, 5, 5);
		Assert.True (ScoreUI.instance.IsShowing);
		Assert.Equal ("choose a combination", text ("Instruction"));
		// The value in brackets is what picking the row would score: 25 for the full house, and
		// 6+6+6+5+5 = 28 for Chance.
		Assert.Equal ("Full House [25]", row ("Full House"));
		Assert.Equal ("Chance [28]", row ("Chance"));
		cmd ("pick Chance");
		Assert.Equal ("Points: 28", text ("Game"));
		Assert.Equal ("swipe to roll dice", text ("Instruction"));
		// Picking a row ends the turn and resets the throw count to zero.
		Assert.Equal (0, Game.Instance.attempts);
		Assert.False (ScoreUI.instance.IsShowing);
		cmd ("click Sheet");
		// Exiting from the sheet ends the one-player game at once. The returned screen holds the
		// leaderboard report printed at the end.
		string screen = cmd ("gui Exit Game");
		Assert.Equal ("Game Over\n\n28 Points", text ("FinalScore"));
		Assert.Empty (Engine.errors);
		Assert.Null (find ("StarLeft"));
		Assert.Contains ("* report score 28 to ", screen);
		Assert.Equal (1, GameEventsManager.getEventCounter (GameEventsManager.TOTAL_NUMBER_OF_GAMES));
		// The event counters expect one game, three throws and the 28 points picked.
		Assert.Equal (3, GameEventsManager.getEventCounter (GameEventsManager.TOTAL_NUMBER_OF_DICE_ROLLS));
		Assert.Equal (28, GameEventsManager.getEventCounter (GameEventsManager.TOTAL_NUMBER_OF_POINTS_SCORED));
	}

	[Fact]
	public void hotSeatGameOfTwo ()
	{
		cmd ("click Mode");
		// Clicking Players once gives two hot-seat players, named "Spieler: 1" and "Spieler: 2".
		cmd ("click Players");
		cmd ("click Play");
		Assert.Equal (2, Game.Instance.getPlayerCount ());
		Assert.Equal ("Spieler: 1", text ("CurrentPlayer"));
		score ("Chance", 6, 6, 6, 5, 5);
		Assert.Equal ("Spieler: 2", text ("CurrentPlayer"));
		// The leading indicator appears only once both players have scored (it is absent after the
		// first pick).
		Assert.Null (find ("LeadingIndicator"));
		roll (1, 1, 2, 3, 4);
		Assert.Equal ("d6-red-dots(Clone)", die (0).gameObject.name);
		cmd ("click Sheet");
		// Player two's ones score 1 + 1 = 2. The turn then goes back to player one.
		cmd ("pick Ones");
		Assert.Equal ("Spieler: 1", text ("CurrentPlayer"));
		Assert.NotNull (find ("LeadingIndicator"));
		cmd ("click Sheet");
		cmd ("click NextPlayer");
		Assert.Equal ("Spieler: 2", text ("PlayerNameInCurrentScore"));
		// After NextPlayer the sheet shows player two, and the difference is 2 − 28 = −26.
		Assert.Equal ("-26", text ("ScoreDiffLabel"));
		Assert.Equal ("Ones 2", row ("Ones"));
		cmd ("gui Exit Game");
		Assert.EndsWith (": Spieler: 1", text ("Winner"));
		// A hot-seat game leaves the total-games counter at zero, unlike the one-player game.
		Assert.Equal (0, GameEventsManager.getEventCounter (GameEventsManager.TOTAL_NUMBER_OF_GAMES));
	}

	// Throws the dice on these faces with the first die dropped fast onto a power-up.
	static void rollOnto (string target, params int[] faces)
	{
		startThrow ();
		int i = 0;
		foreach (RollingDie d in Dice.allDice) {
			// Every die is placed here, including any kept ones. Then die 0 is lifted 6 units
			// above the power-up and dropped at 20 units per second so that it hits the target.
			place (d, face (faces [i++]));
		}
		die (0).gameObject.transform.position = find (target).transform.position + new Vector3 (0, 6, 0);
		die (0).gameObject.GetComponent<Rigidbody> ().velocity = new Vector3 (0, -20, 0);
		cmd ("wait 0.5");
	}

	[Fact]
	public void plusModePowerUps ()
	{
		cmd ("click Play");
		Assert.Equal (Game.GAME_MODE_PLUS, Game.Instance.getCurrentGameMode ());
		Assert.NotNull (find ("PowerUps"));
		Assert.NotNull (find ("Coin"));
		Assert.Null (find ("ClassicLabel"));
		// Hitting ExtraThrow gives the throw back, so the count stays at zero.
		rollOnto ("ExtraThrow", 1, 1, 1, 1, 2);
		Assert.Equal (0, Game.Instance.attempts);
		Assert.NotNull (find ("ExtraThrowIcon"));
		rollOnto ("DoubleScore", 1, 1, 1, 1, 2);
		rollOnto ("ClearScore", 1, 1, 1, 1, 2);
		Assert.Equal ("X (1)", text ("ClearScoreIcon"));
		// Four throws are made but the last one uses up the attempts because of the extra throw.
		// The Coin hit adds one coin, and the sheet opens.
		rollOnto ("Coin", 1, 1, 1, 1, 2);
		Assert.Equal (1, StoreAssets.getCoinBalance ());
		Assert.True (ScoreUI.instance.IsShowing);
		cmd ("pick Ones");
		// Ones on 1, 1, 1, 1, 2 is 4, and the earlier DoubleScore hit makes it 8.
		Assert.Equal ("Points: 8", text ("Game"));
		cmd ("click Sheet");
		Assert.Equal ("[X] Ones 8", row ("Ones"));
		// Clearing a row costs the single clear that was collected, so the row drops to 0 and the
		// icon goes away.
		cmd ("clear Ones");
		Assert.Equal ("Ones 0", row ("Ones"));
		Assert.Null (find ("ClearScoreIcon"));
		Assert.Empty (Engine.errors);
	}

	[Fact]
	public void burningDieRerolledAlone ()
	{
		cmd ("click Mode");
		cmd ("click Play");
		startThrow ();
		foreach (RollingDie d in Dice.allDice) {
			place (d, face (3));
		}
		// Die 4 is pinned, kinematic, 4 units up and tilted 45°, so it can never settle on a face.
		// The throw is treated as on edge: no result is shown and a Reroll button is offered.
		place (die (4), Quaternion.Euler (45, 0, 0), 4, true);
		cmd ("wait 0.5");
		Assert.Equal ("on edge ...", text ("Instruction"));
		Assert.NotNull (find ("Reroll"));
		Assert.Equal ("", text ("DiceResult"));
		cmd ("click TakeDice1");
		// While a die is on edge, keeping dice is refused.
		Assert.False (die (0).die.Saved);
		GameObject burnt = die (4).gameObject, kept = die (0).gameObject;
		cmd ("click Reroll");
		Assert.Null (find ("Reroll"));
		// The on-edge die's object is destroyed and replaced, while the other dice keep theirs.
		// The new die's face is not placed, so only the first four faces are checked.
		Assert.True (burnt == null && kept != null);
		Assert.StartsWith ("3, 3, 3, 3, ", text ("DiceResult"));
		// Rerolling the burnt die does not use up another attempt.
		Assert.Equal (1, Game.Instance.attempts);
		Assert.Empty (Engine.errors);
	}

	[Fact]
	public void achievementsReported ()
	{
		cmd ("click Mode");
		cmd ("click Play");
		roll (4, 4, 4, 4, 4);
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_YATZY_IN_A_THROW 100"));
		Assert.Equal ("Yatzy", text ("ThrowAchievement"));
		cmd ("click TakeDice1");
		// Die 0 is kept on 4, so the four free dice land on 2, 3, 4, 5. The test expects no
		// small-straight report for this throw.
		roll (2, 3, 4, 5);
		Assert.Equal (0, reported ("report achievement ACHIEVEMENT_ID_SMALL_STRAIGHT_IN_A_THROW 100"));
		startThrow ();
		for (int i = 1; i < 5; i++) {
			// Dice 1 to 4 show 4 next to the kept 4. Die 4 is pinned 12 units up rather than
			// resting on the table, which is what earns the staple-driver report.
			place (die (i), face (4), i == 4 ? 12 : 2, i == 4);
		}
		cmd ("wait 0.5");
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_STAPLE_DRIVER 100"));
		// A second five-of-a-kind throw does not report the Yatzy-in-a-throw achievement again.
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_YATZY_IN_A_THROW 100"));
		cmd ("pick Yatzy");
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_YATZY 100"));
		// The first pick of the game also finishes the tutorial.
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_TUTORIAL_FINISHED 100"));
		score ("4 of a kind", 3, 3, 3, 3, 5);
		score ("3 of a kind", 2, 2, 2, 4, 5);
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_FOUR_OF_A_KIND 100"));
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_THREE_OF_A_KIND 100"));
		Assert.Empty (Engine.errors);
	}

	[Fact]
	public void statisticsPanel ()
	{
		// Statistics are shown on the menu, and a fresh engine starts with zero games.
		Assert.Contains ("total games: 0", text ("Statistics"));
		cmd ("click Mode");
		cmd ("click Play");
		score ("Chance", 6, 6, 6, 5, 5);
		cmd ("click Sheet");
		cmd ("gui Exit Game");
		// Escape on the game-over screen returns to the menu, where the statistics now hold the
		// one game.
		cmd ("key Escape");
		string stats = text ("Statistics");
		Assert.StartsWith ("points ones: 0\n", stats);
		// One throw was made, so the dice-roll total is 1, and Chance gave 6+6+6+5+5 = 28.
		Assert.Contains ("\ntotal games: 1\ntotal dice rolls: 1\n", stats);
		Assert.Contains ("\npoints chance: 28\ntotal points: 28", stats);
	}

	[Fact]
	public void tutorialOnce ()
	{
		cmd ("click Mode");
		cmd ("click Play");
		Assert.Equal ("roll the dices to start", text ("Tutorial"));
		roll (1, 2, 3, 4, 6);
		Assert.Equal ("keep appropriate dice", text ("Tutorial"));
		cmd ("click TakeDice1");
		Assert.Equal ("roll again to further improve your score", text ("Tutorial"));
		cmd ("click Sheet");
		Assert.Equal ("Choose every combination once", text ("Tutorial"));
		cmd ("pick Chance");
		// The tutorial text clears after the first pick.
		Assert.Equal ("", text ("Tutorial"));
		cmd ("key Escape");
		// The first Escape leads from the game to game over, the second back to the menu. The new
		// game's tutorial stays empty because it was already finished.
		cmd ("key Escape");
		cmd ("click Play");
		roll (1, 2, 3, 4, 6);
		Assert.Equal ("", text ("Tutorial"));
	}

	[Fact]
	public void languageFollowsTheSystem ()
	{
		// The language is read from the system setting. The constructor's English is replaced
		// before the game scene is loaded.
		Application.systemLanguage = SystemLanguage.Dutch;
		cmd ("click Mode");
		cmd ("click Play");
		cmd ("click Sheet");
		Assert.Equal ("Veeg over de dobbelstenen om te gooien", text ("Instruction"));
		Assert.Equal ("Punten: 0", text ("Game"));
		Assert.Equal ("Eerste 0", row ("Eerste"));
		Assert.Contains (GUI.controls, c => c.isButton && c.text == "Spel beëndigen");
		Application.systemLanguage = SystemLanguage.German;
		// Texts follow a language change without a new scene: after a zero-length wait they show
		// the German labels.
		cmd ("wait 0");
		Assert.Equal ("Punkte: 0", text ("Game"));
		Assert.Equal ("Einser 0", row ("Einser"));
	}

	[Fact]
	public void sound ()
	{
		Image toggle = find ("Sound").GetComponent<Image> ();
		// The first click turns sound on, which starts the music and shows the enabled sprite. The
		// second click turns it off, and the third turns it back on.
		Assert.Contains ("* sound: music", cmd ("click Sound"));
		Assert.Equal ("quaver2", toggle.sprite.name);
		cmd ("click Sound");
		Assert.Equal ("quaver2_disabled", toggle.sprite.name);
		cmd ("click Sound");
		cmd ("click Mode");
		Assert.Contains ("* sound: music", cmd ("click Play"));
		Assert.Contains ("* sound: dice", roll (1, 2, 3, 4, 6));
		Assert.Contains ("* sound: invite2", cmd ("click TakeDice1"));
		cmd ("click Sheet");
		Assert.Contains ("* sound: takeScore", cmd ("pick Chance"));
		SoundManager.toggleSound ();
		// With sound toggled off in code, a throw prints no sound lines.
		Assert.DoesNotContain ("* sound:", roll (1, 2, 3, 4, 6));
	}

	[Fact]
	public void textPagesAndBackKey ()
	{
		Application.systemLanguage = SystemLanguage.German;
		cmd ("click Rules");
		// The rules page stays English even with the system set to German.
		Assert.Equal ("Rules", text ("Headline"));
		Assert.StartsWith ("The aim of the game", text ("Page"));
		Assert.Equal ("1/2", text ("PageIndex"));
		// Prev is disabled on the first page and Next on the last; there are two pages.
		Assert.False (button ("Prev").interactable);
		cmd ("click Next");
		Assert.Equal ("2/2", text ("PageIndex"));
		Assert.False (button ("Next").interactable);
		cmd ("click Prev");
		Assert.Equal ("1/2", text ("PageIndex"));
		cmd ("click Back");
		Assert.Equal ("Menu", Engine.sceneName);
		cmd ("click Rules");
		cmd ("key Escape");
		// Escape on the rules page returns to the menu, as Back does.
		Assert.Equal ("Menu", Engine.sceneName);
		cmd ("click Play");
		roll (1, 2, 3, 4, 6);
		cmd ("click Sheet");
		cmd ("key Escape");
		// In a game, each Escape goes back one level: it closes the sheet, then ends the game,
		// then leaves game over for the menu. Only Escape on the menu quits.
		Assert.False (ScoreUI.instance.IsShowing);
		cmd ("key Escape");
		Assert.StartsWith ("Game Over", text ("FinalScore"));
		cmd ("key Escape");
		Assert.Equal ("Menu", Engine.sceneName);
		Assert.False (Engine.quit);
		cmd ("key Escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void signInOnTheMenu ()
	{
		// The test resets the engine and the platform again so that an invitation is waiting
		// before the menu starts.
		Engine.reset ();
		PlayGamesPlatform.reset ();
		PlayGamesPlatform.Instance.RealTime.deliverInvitation ("Bob");
		Host.start ();
		Assert.Equal ("Player", text ("LoginName"));
		Assert.Equal (new Color (0.21f, 0.77f, 0.11f, 1f), find ("LoginName").GetComponent<Text> ().color);
		// With auto-login on, the player signs in, the name is shown in green, and the pending
		// invitation names its sender.
		Assert.Equal ("challange from \nBob", text ("Inviter"));
		GooglePlayLogin.setAutoLogin (false);
		PlayGamesPlatform.reset ();
		// With auto-login turned off and the platform reset, nobody signs in, the label turns red,
		// and no invitation panel is built.
		Host.start ();
		Assert.Equal ("not logged in", text ("LoginName"));
		Assert.Equal (new Color (0.61f, 0.11f, 0.11f, 1f), find ("LoginName").GetComponent<Text> ().color);
		Assert.Null (find ("Invitation"));
	}

	[Fact]
	public void onlineMatch ()
	{
		// Going online shows an interstitial ad and starts a classic game against the network.
		Assert.Contains ("* ad: interstitial", cmd ("click Online"));
		Assert.True (NetworkConnectionController.enabled);
		Assert.Equal (Game.GAME_MODE_CLASSIC, Game.Instance.getCurrentGameMode ());
		Assert.Equal ("Player", text ("CurrentPlayer"));
		string screen = roll (2, 2, 3, 3, 3);
		Assert.Contains ("* send " + hex (new SendPlayerNameMessage ("Player", 0)), screen);
		Assert.Contains ("* send 01", screen);
		// The throw message that is sent is type 03, then 16 hex digits for the 4-byte throw
		// number and 4-byte time, then 01 for a final throw. This is the layout throwHex builds.
		Assert.Matches ("\\* send 03[0-9A-F]{16}01", screen);
		Assert.Contains ("* send " + hex (new TakeDiceMessage (0)), cmd ("click TakeDice1"));
		Assert.Contains ("* send " + hex (new PutBackDiceMessage (0)), cmd ("die 0"));
		cmd ("click Sheet");
		screen = cmd ("pick Full House");
		// Picking Full House sends the 25 points with the full-house counter and hands the turn to
		// the opponent.
		Assert.Contains ("* send " + hex (new EndTurnMessage (result (25, 25), GameEventsManager.TOTAL_NUMBER_OF_FULL_HOUSES)), screen);
		Assert.Equal ("It's your opponents turn", text ("Instruction"));
		Assert.Equal ("Opponent", text ("CurrentPlayer"));
		// The opponent's turn is replayed from received messages: its roll start, then a throw
		// that is not final and a final throw, all on 1, 2, 3, 4, 6.
		cmd ("receive " + hex (new RollStartMessage (new Vector3 (0, 20, -15), new Vector3 (0, 10, 20), 5)));
		cmd ("receive " + throwHex (1, false, 0.2f, 1, 2, 3, 4, 6));
		cmd ("receive " + throwHex (2, true, 0.4f, 1, 2, 3, 4, 6));
		// The result is read now and asserted at the end, after later throws have changed the
		// label.
		string replayed = text ("DiceResult");
		Assert.Equal ("d6-red-dots(Clone)", die (0).gameObject.name);
		cmd ("receive " + hex (new TakeDiceMessage (2)));
		Assert.True (die (2).die.Saved);
		cmd ("receive " + hex (new PutBackDiceMessage (2)));
		Assert.False (die (2).die.Saved);
		cmd ("receive " + hex (new EndTurnMessage (result (30, 30), GameEventsManager.TOTAL_NUMBER_OF_SMALL_STRAIGHTS)));
		// The opponent's turn-end message hands the turn back. The HUD shows "Your turn" and a
		// line built from the opponent's counter and points.
		Assert.Equal (new List<string> { "Your turn", "total small straight: 30" }, hud ());
		Assert.Equal (30, Game.Instance.getScore (1));
		Assert.Equal ("Player", text ("CurrentPlayer"));
		score ("Yatzy", 4, 4, 4, 4, 4);
		cmd ("receive " + hex (new EndTurnMessage (result (40, 40), GameEventsManager.TOTAL_NUMBER_OF_LARGE_STRAIGHTS)));
		score ("Large straight", 2, 3, 4, 5, 6);
		Assert.Contains ("* send 07", cmd ("leave"));
		// The local total is 25 + 50 for Yatzy + 40 for the large straight = 115. Leaving sends
		// message 07, stops the network and pays one coin.
		Assert.Equal ("Game Over\n\n115 Points", text ("FinalScore"));
		Assert.Equal (1, StoreAssets.getCoinBalance ());
		Assert.Empty (Engine.errors);
		Assert.False (NetworkConnectionController.enabled);
		Assert.Equal ("1, 2, 3, 4, 6", replayed);
	}

	[Fact]
	public void emotes ()
	{
		cmd ("click Online");
		Transform picker = find ("Emotes").transform;
		List<GameObject> emotes = Engine.sceneObjects ().FindAll (o => o.transform.parent == picker);
		// The picker holds eight emotes. The sixth sits at (100, −400) in the picker's local
		// space.
		Assert.Equal (8, emotes.Count);
		Assert.Equal (new Vector3 (100, -400, 0), emotes [5].transform.localPosition);
		Assert.Contains ("* send " + hex (new EmoteMessage ("emote_3")), cmd ("click emote_3"));
		// Picking an emote sends it, closes the picker and shows it fully opaque. After a second
		// it is gone.
		Assert.Null (find ("Emotes"));
		Image shown = find ("EmotePrefab(Clone)").GetComponent<Image> ();
		Assert.Equal ("emote_3", shown.sprite.name);
		Assert.Equal (1f, shown.color.a);
		cmd ("wait 1");
		Assert.Null (find ("EmotePrefab(Clone)"));
		cmd ("receive " + hex (new EmoteMessage ("emote_6")));
		// A received emote is shown the same way. Emote reopens the picker for a second pick.
		Assert.Equal ("emote_6", find ("EmotePrefab(Clone)").GetComponent<Image> ().sprite.name);
		cmd ("click Emote");
		Assert.Contains ("* send " + hex (new EmoteMessage ("emote_1")), cmd ("click emote_1"));
		Assert.Empty (Engine.errors);
	}

	[Fact]
	public void ads ()
	{
		// The menu shows a banner ad when it starts.
		Assert.Contains ("* ad: banner YOUR_BANNER_AD_UNIT_ID shown", menu);
		GoogleMobileAdsDemoScript.getInstance ().setAdsDisabled (true);
		cmd ("click Rules");
		Assert.DoesNotContain ("* ad:", cmd ("click Back"));
		// With ads disabled, neither returning to the menu nor going online shows an ad, but going
		// online still loads the game scene.
		Assert.DoesNotContain ("* ad:", cmd ("click Online"));
		Assert.True (NetworkConnectionController.enabled);
		Assert.Equal ("Game", Engine.sceneName);
	}

	[Fact]
	public void coinsAtTheEnd ()
	{
		cmd ("click Mode");
		cmd ("click Play");
		score ("Yatzy", 5, 5, 5, 5, 5);
		score ("Large straight", 2, 3, 4, 5, 6);
		score ("Chance", 6, 6, 6, 6, 5);
		cmd ("click Sheet");
		cmd ("gui Exit Game");
		Assert.Equal ("Game Over\n\n119 Points", text ("FinalScore"));
		Assert.Equal (1, StoreAssets.getCoinBalance ());
		Assert.Equal (1, reported ("report achievement YOUR_ACHIEVEMENT_ID_100_POINTS 100"));
		Assert.NotNull (find ("StarRight"));
		Assert.Null (find ("SmallStars"));
	}

	[Fact]
	public void sceneBehaviours ()
	{
		cmd ("click Mode");
		cmd ("click Play");
		Assert.NotNull (find ("ClassicLabel"));
		Assert.Null (find ("EmotePanel"));
		Light light = find ("Light").GetComponent<Light> ();
		float glow = light.intensity;
		float height = find ("Marker").transform.position.y;
		Engine.frame (Host.step);
		Assert.NotEqual (glow, light.intensity);
		// The light's intensity changes every frame and stays between 0.79 and 1.51. The marker
		// moves up or down every frame.
		Assert.InRange (light.intensity, 0.79f, 1.51f);
		Assert.NotEqual (height, find ("Marker").transform.position.y);
		startThrow ();
		// The click blocker is on while the dice fly and is turned off once they rest.
		Assert.True (find ("ClickBlocker").GetComponent<Collider> ().enabled);
		foreach (RollingDie d in Dice.allDice) {
			place (d, face (2));
		}
		cmd ("wait 0");
		Assert.False (find ("ClickBlocker").GetComponent<Collider> ().enabled);
		Vector3 target = die (2).gameObject.transform.position;
		cmd ("die 2");
		// Selecting die 2 moves the camera over it to height 200.
		Assert.Equal (new Vector3 (target.x, 200, target.z), Camera.main.transform.position);
		cmd ("click Sheet");
		Twirl twirl = Camera.main.GetComponent<Twirl> ();
		// This presses the control right after the Chance label, which is its score button in the
		// sheet's layout. The twirl effect runs for the pick and is off again within a second.
		GUI.press (GUI.controls.FindIndex (c => c.text == "Chance") + 1);
		Engine.frame (Host.step);
		Assert.True (twirl.enabled);
		cmd ("wait 1");
		Assert.False (twirl.enabled);
		Log.log ("hello");
		// A logged message is appended to the Log label as a line ending in ": hello".
		Assert.EndsWith (": hello\n", text ("Log"));
		Assert.Empty (Engine.errors);
	}
}

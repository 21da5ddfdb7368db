// The rules, branches and error paths the jobs rest on.
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.multiplayer;
using GooglePlayGames;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game through a scripted host to pin down its rules. It covers the score of each sheet
/// row, the upper bonus, reading a die's face, the byte form of network messages and the wait
/// between dispatched ones, invitations, surrender, paging of long texts, translations, tutorial
/// steps, the free version's player limit and when a throw counts. Most tests start from the menu
/// with cmd clicks and read the scene back through text, find, button and row. Static state, such
/// as Probe.times and Application.systemLanguage, is set inside the tests that later read it.
/// </summary>
public class RuleTests : HostTest
{
	/// <summary>
	/// Sheet labels in sheet order, so rows[i] is the row with index i and rows[0..5] are the upper
	/// section.
	/// </summary>
	static readonly string[] rows = { "Ones", "Twos", "Threes", "Fours", "Fives", "Sixes", "3 of a kind", "4 of a kind", "Full House", "Small straight", "Large straight", "Yatzy", "Chance" };

	/// <summary>
	/// Each case fills the face counts by hand and checks both the roll's score and the row's best
	/// possible score. For example, "single" 4 with dice 1,2,4,4,4 counts three fours, giving 12
	/// out of 5×4 = 20. "kind" 3 with 3,3,3,4,5 scores the sum of all dice, 18. A row that misses
	/// its pattern scores 0 but keeps its maximum.
	/// </summary>
	[Theory]
	[InlineData ("single", 4, "1,2,4,4,4", 12, 20)]
	[InlineData ("single", 6, "1,2,3,4,5", 0, 30)]
	[InlineData ("kind", 3, "3,3,3,4,5", 18, 30)]
	[InlineData ("kind", 3, "3,3,4,4,5", 0, 30)]
	[InlineData ("fullHouse", -1, "2,2,3,3,3", 25, 25)]
	[InlineData ("fullHouse", -1, "2,3,3,3,3", 0, 25)]
	[InlineData ("straight", 4, "3,4,5,6,6", 30, 30)]
	[InlineData ("straight", 5, "1,2,3,4,6", 0, 40)]
	[InlineData ("yatzy", -1, "6,6,6,6,6", 50, 50)]
	[InlineData ("yatzy", -1, "6,6,6,6,5", 0, 50)]
	public void scoreFunctions (string row, int roll, string dice, int expected, int max)
	{
		cmd ("click Play");
		// Six counters, one per face, are zeroed so that only the listed dice count.
		Array.Clear (Game.Instance.hitsOfAKind, 0, 6);
		foreach (string d in dice.Split (',')) {
			// Face d goes to slot d-1; for example, "4" increments slot 3.
			Game.Instance.hitsOfAKind [int.Parse (d) - 1]++;
		}
		ScoreResult r = new ScoreResult ();
		// Any row name other than the four listed falls through to the Yatzy scorer.
		switch (row) {
		case "single": Game.getCurrentRollScoreAsSingle (roll, r); break;
		case "kind": Game.getCurrentRollScoreOfAKind (roll, r); break;
		case "fullHouse": Game.getCurrentRollScoreAsFullHouse (roll, r); break;
		case "straight": Game.getCurrentRollScoreAsStraight (roll, r); break;
		default: Game.getCurrentRollScoreAsYatzy (roll, r); break;
		}
		Assert.Equal (expected, r.CurrentScore);
		Assert.Equal (max, r.MaxScore);
	}

	/// <summary>
	/// Ones to Fives each get three of their face, since i%6+1 and (i+1)%6+1 are always other faces
	/// (i=5 gives 6 and 1). That makes 3×(1+2+3+4+5) = 45, which is still under the 63 needed for
	/// the bonus.
	/// </summary>
	[Fact]
	public void upperBonusAt63AndTheEndAfterTheLastRow ()
	{
		cmd ("click Mode");
		cmd ("click Play");
		for (int i = 1; i <= 5; i++) {
			score (rows [i - 1], i, i, i, i % 6 + 1, (i + 1) % 6 + 1);
		}
		cmd ("click Sheet");
		Assert.Equal ("Bonus 0", row ("Bonus"));
		cmd ("gui Continue");
		// Three sixes add 18 and reach exactly 63, so the bonus of 35 applies and the total
		// becomes 98.
		score ("Sixes", 6, 6, 6, 1, 2);
		Assert.Equal ("Points: 98", text ("Game"));
		Assert.NotNull (find ("Balloons"));
		cmd ("click Sheet");
		Assert.Equal ("Bonus 35", row ("Bonus"));
		cmd ("gui Continue");
		// The lower rows add 27, 29, 25, 30, 40, 50 and 26, so the final total is 98 + 227 = 325.
		score ("3 of a kind", 6, 6, 6, 5, 4);
		score ("4 of a kind", 6, 6, 6, 6, 5);
		score ("Full House", 2, 2, 3, 3, 3);
		score ("Small straight", 1, 2, 3, 4, 6);
		score ("Large straight", 2, 3, 4, 5, 6);
		// The end screen appears only once the thirteenth row is filled, not after the twelfth.
		Assert.Null (find ("EndScore"));
		score ("Yatzy", 4, 4, 4, 4, 4);
		Assert.Null (find ("EndScore"));
		score ("Chance", 6, 6, 5, 5, 4);
		Assert.Equal ("Game Over\n\n325 Points", text ("FinalScore"));
		Assert.NotNull (find ("FinalStar"));
		// The bonus event is counted once, even though the score is shown again after the bonus is
		// reached.
		Assert.Equal (1, GameEventsManager.getEventCounter (GameEventsManager.TOTAL_NUMBER_OF_BONUS));
	}

	/// <summary>
	/// All dice are set to the same rotation. Tilts of 0 and 20 degrees both read as 5, while 45
	/// degrees reads as 0, which the game treats as a die on its edge.
	/// </summary>
	[Theory]
	[InlineData (0, 0, 5)]
	[InlineData (20, 0, 5)]
	[InlineData (45, 0, 0)]
	public void dieReadsTheFaceUp (float x, float z, int value)
	{
		cmd ("click Mode");
		cmd ("click Play");
		startThrow ();
		foreach (RollingDie d in Dice.allDice) {
			place (d, Quaternion.Euler (x, 0, z), 2, true);
		}
		cmd ("wait 0.5");
		foreach (RollingDie d in Dice.allDice) {
			Assert.Equal (value, d.value);
		}
		// A reading of 0 puts the game into its burning state and shows the on-edge instruction.
		Assert.Equal (value == 0, Game.Instance.isBurning ());
		Assert.Equal (value == 0 ? "on edge ..." : "choose a combination or roll the dices again", text ("Instruction"));
	}

	[Fact]
	public void everyMessageSurvivesTheWire ()
	{
		EventMessage[] messages = {
			new EndTurnMessage (result (25, 25), GameEventsManager.TOTAL_NUMBER_OF_FULL_HOUSES),
			new RollStartMessage (new Vector3 (1, 2, 3), new Vector3 (-4, 5.5f, 6), 77),
			new TakeDiceMessage (3),
			new PutBackDiceMessage (2),
			new EmoteMessage ("emote_5"),
			new SurrenderGameMessage (),
			new SendPlayerNameMessage ("Bob", 1)
		};
		// Each message must come back from the factory as the same type and give the same bytes
		// when encoded again.
		foreach (EventMessage message in messages) {
			byte[] sent = message.getTransferBuffer ();
			GameMessage received = GameMessageFactory.fromBytes (sent);
			Assert.IsType (message.GetType (), received);
			Assert.Equal (sent, received.getTransferBuffer ());
		}
		cmd ("click Play");
		roll (1, 2, 3, 4, 5);
		byte[] dice = new ThrowingDiceMessage (Dice.allDice, true).getTransferBuffer ();
		byte[] again = GameMessageFactory.fromBytes (dice).getTransferBuffer ();
		// Fourteen header bytes plus 29 bytes for each of the five dice make 159.
		Assert.Equal (1 + 4 + 4 + 1 + 4 + 5 * 29, dice.Length);
		// A new message number is written at each send; the time stamp travels in the positions.
		Assert.Equal (dice [0], again [0]);
		Assert.Equal (dice.AsSpan (9).ToArray (), again.AsSpan (9).ToArray ());
		// The factory's dispatch delay for a throw is the float stored at offset 5 plus 2 seconds.
		Assert.Equal (BitConverter.ToSingle (dice, 5) + 2, GameMessageFactory.fromBytes (dice).getDispatchDelay ());
		// An opcode the factory does not know yields a no-op message whose own opcode is 0.
		GameMessage unknown = GameMessageFactory.fromBytes (new byte[] { 99, 1, 2 });
		Assert.IsType<NOPMessage> (unknown);
		Assert.Equal (0, unknown.getOpCode ());
	}

	/// <summary>
	/// A message with code 200 that records the game time of each dispatch, so the test can measure
	/// the gaps between them. Its clone returns the same instance.
	/// </summary>
	class Probe : EventMessage
	{
		/// <summary>
		/// The list is static and shared by all probes, so the test clears it before queuing any.
		/// </summary>
		public static List<float> times = new List<float> ();

		public Probe () : base (200)
		{
		}

		public override GameMessage clone () { return this; }

		public override void dispatch () { times.Add (Time.time); }
	}

	[Fact]
	public void receivedMessagesWaitForTheOneBefore ()
	{
		cmd ("click Online");
		Probe.times.Clear ();
		NetworkConnectionController queue = NetworkConnectionController.instance;
		queue.addEventForDispatch (new Probe ());
		// A message delivered from the network lands in the same queue as the three probes, which
		// is why four are waiting.
		PlayGamesPlatform.Instance.RealTime.deliverMessage (throwHex (1, false, 0.2f, 3, 3));
		queue.addEventForDispatch (new Probe ());
		queue.addEventForDispatch (new Probe ());
		Assert.Equal (4, queue.waitingCount ());
		for (int i = 0; i < 90; i++) {
			Engine.frame (Host.step);
		}
		Assert.Equal (3, Probe.times.Count);
		// Consecutive probe dispatches must be half a second apart, within one frame step either
		// way.
		Assert.InRange (Probe.times [1] - Probe.times [0], 0.5f - Host.step, 0.5f + Host.step);
		Assert.InRange (Probe.times [2] - Probe.times [1], 0.5f - Host.step, 0.5f + Host.step);
		Assert.Equal (0.5f, GameMessageFactory.fromBytes (new RollStartMessage ().getTransferBuffer ()).getDispatchDelay ());
		GameMessage last = GameMessageFactory.fromBytes (Convert.FromHexString (throwHex (2, true, 1.5f, 3, 3)));
		// Here the delay is 1.5 + 2 = 3.5, which follows the same float-plus-two rule shown for a
		// full throw.
		Assert.Equal (3.5f, last.getDispatchDelay ());
		// The next match's peer counts from 0 again; a final update may hold no die.
		GameMessageFactory.fromBytes (new RollStartMessage ().getTransferBuffer ());
		// An update holding no die still gets a delay of 1 + 2 = 3.
		Assert.Equal (3f, GameMessageFactory.fromBytes (Convert.FromHexString (throwHex (0, true, 1f))).getDispatchDelay ());
	}

	[Fact]
	public void invitationAcceptedOrDeclined ()
	{
		cmd ("invite Bob");
		// The inviter's name appears on the invitation, and declining removes the invitation
		// panel.
		Assert.Equal ("challange from \nBob", text ("Inviter"));
		cmd ("click Decline");
		Assert.Null (find ("Invitation"));
		cmd ("invite Carol");
		// Accepting opens the waiting room, turns on the network controller, stores the inviter as
		// player 1 and gives us the first turn.
		Assert.Contains ("* gpg: waiting room shown", cmd ("click Accept"));
		Assert.True (NetworkConnectionController.enabled);
		Assert.Equal ("Carol", Game.Instance.getPlayerName (1));
		Assert.True (Game.Instance.isMyTurn ());
	}

	// The opponent's rows as its EndTurnMessages name them, in sheet order.
	static readonly string[] rowIds = {
		GameEventsManager.POINTS_WITH_ONES, GameEventsManager.POINTS_WITH_TWOS, GameEventsManager.POINTS_WITH_THREES,
		GameEventsManager.POINTS_WITH_FOURS, GameEventsManager.POINTS_WITH_FIVES, GameEventsManager.POINTS_WITH_SIXES,
		GameEventsManager.POINTS_WITH_THREE_OF_A_KIND, GameEventsManager.POINTS_WITH_FOUR_OF_A_KIND,
		GameEventsManager.TOTAL_NUMBER_OF_FULL_HOUSES, GameEventsManager.TOTAL_NUMBER_OF_SMALL_STRAIGHTS,
		GameEventsManager.TOTAL_NUMBER_OF_LARGE_STRAIGHTS, GameEventsManager.TOTAL_NUMBER_OF_YATZY, GameEventsManager.POINTS_WITH_CHANCE
	};

	[Fact]
	public void opponentsBonusCountsOnceAndItsLastRowEndsTheMatch ()
	{
		cmd ("click Online");
		// Each turn we score rows[i] with 1,2,3,4,6, then receive the opponent's result for the
		// same row. Our total comes to 16 in the upper rows, 30 for the small straight and 16 for
		// chance, which makes 62.
		for (int i = 0; i < 13; i++) {
			score (rows [i], 1, 2, 3, 4, 6);
			cmd ("receive " + hex (new EndTurnMessage (result (i < 6 ? 3 * (i + 1) : 20, 50), rowIds [i])));
		}
		// The opponent's side ends its match after its last row and tells us so.
		cmd ("receive " + hex (new SurrenderGameMessage ()));
		Assert.Equal ("Game Over\n\n62 Points", text ("FinalScore"));
		bool surrendered = hud ().Contains (LocaleManager.instance.getTranslation ("Dein Gegner hat aufgegeben!"));
		// The opponent's upper rows give 3+6+…+18 = 63, which earns the bonus once. With seven
		// rows of 20, the opponent ends on 238. The closing surrender is not reported as the
		// opponent giving up.
		Assert.Equal ((63 + 35 + 7 * 20, false), (Game.Instance.getScore (1), surrendered));
	}

	[Fact]
	public void surrenderEndsTheMatchAndLaterMessagesAreDropped ()
	{
		cmd ("click Online");
		PlayGamesPlatform.Instance.RealTime.deliverMessage (hex (new SurrenderGameMessage ()));
		PlayGamesPlatform.Instance.RealTime.deliverMessage (hex (new EmoteMessage ("emote_1")));
		cmd ("wait 1");
		Assert.Contains (LocaleManager.instance.getTranslation ("Dein Gegner hat aufgegeben!"), hud ());
		Assert.StartsWith ("Game Over", text ("FinalScore"));
		Assert.False (NetworkConnectionController.enabled);
		// The emote sent after the surrender stays in the queue and its prefab is never shown,
		// because the network controller was turned off.
		Assert.Equal (1, NetworkConnectionController.instance.waitingCount ());
		Assert.False (Engine.sceneObjects ().Find (o => o.transform.parent == HUD.instance.transform && o.name == "EmotePrefab(Clone)").activeSelf);
	}

	[Fact]
	public void pagesBreakAtTheFirstLineEndPast2048 ()
	{
		cmd ("click Rules");
		string page = "";
		for (int i = 0; i < 50; i++) {
			page += i.ToString ("D2") + new string ('x', 97) + "\n";
		}
		LicenseController.instance.setText (page);
		Assert.Equal ("1/3", text ("PageIndex"));
		// A page ends before the newline that closes it, and the next page starts just after that
		// newline.
		Assert.Equal (page.Substring (0, 2099), text ("Page"));
		Assert.False (button ("Prev").interactable);
		cmd ("click Next");
		Assert.Equal (page.Substring (2100, 2099), text ("Page"));
		cmd ("click Next");
		Assert.Equal ("3/3", text ("PageIndex"));
		Assert.Equal (page.Substring (4200).TrimEnd (), text ("Page"));
		Assert.False (button ("Next").interactable);
		// Text with no newline cannot break, so all 3000 characters stay on one page.
		LicenseController.instance.setText (new string ('y', 3000));
		Assert.Equal ("1/1", text ("PageIndex"));
		Assert.Equal (3000, text ("Page").Length);
		// Text of exactly 2048 characters fits on a single page.
		LicenseController.instance.setText (page.Substring (0, 2048));
		Assert.Equal ("1/1", text ("PageIndex"));
		Assert.False (button ("Next").interactable);
	}

	[Fact]
	public void translationsFallBackToTheGermanKey ()
	{
		LocaleManager english = LocaleManager.instance;
		// A key with no entry comes back unchanged, as "Gewinner: " shows.
		Assert.Equal ("Ones", english.getTranslation ("Einser"));
		Assert.Equal ("Gewinner: ", english.getTranslation ("Gewinner: "));
		Assert.Equal ("en", english.getLocale ());
		Application.systemLanguage = SystemLanguage.Dutch;
		// Changing the system language makes instance return a new manager for the new locale.
		LocaleManager dutch = LocaleManager.instance;
		Assert.NotSame (english, dutch);
		Assert.Equal ("Eerste", dutch.getTranslation ("Einser"));
		// The Dutch manager gives English text for this key.
		Assert.Equal ("total games", dutch.getTranslation ("Spiele gesamt"));
		Assert.Equal ("Gewinner: ", dutch.getTranslation ("Gewinner: "));
		Assert.Equal ("ne", dutch.getLocale ());
		Application.systemLanguage = SystemLanguage.German;
		// For German the keys are returned unchanged. French has no table of its own and gets the
		// English text.
		Assert.Equal ("Einser", LocaleManager.instance.getTranslation ("Einser"));
		Assert.Equal ("de", LocaleManager.instance.getLocale ());
		Application.systemLanguage = SystemLanguage.French;
		Assert.Equal ("Ones", LocaleManager.instance.getTranslation ("Einser"));
	}

	[Fact]
	public void tutorialStepsInOrderAndEndForGood ()
	{
		Assert.Equal (0, TutorialController.getCurrentStep ());
		// A step is taken only when its number is one more than the current step. Here 2 is
		// ignored at step 0, a repeated 1 is ignored, and 3 is skipped at step 1.
		TutorialController.nextTutorialStep (2);
		Assert.Equal (0, TutorialController.getCurrentStep ());
		TutorialController.nextTutorialStep (1);
		TutorialController.nextTutorialStep (1);
		TutorialController.nextTutorialStep (3);
		Assert.Equal (1, TutorialController.getCurrentStep ());
		TutorialController.nextTutorialStep (2);
		Assert.Equal (2, TutorialController.getCurrentStep ());
		// Ending the tutorial moves it past step 4 for good. A second end or any later step call
		// leaves it there, and the finished achievement is reported only once.
		TutorialController.endTutorial ();
		int done = TutorialController.getCurrentStep ();
		Assert.True (done > 4);
		TutorialController.endTutorial ();
		TutorialController.nextTutorialStep (1);
		TutorialController.nextTutorialStep (2);
		Assert.Equal (done, TutorialController.getCurrentStep ());
		Assert.Equal (1, reported ("report achievement ACHIEVEMENT_ID_TUTORIAL_FINISHED 100"));
	}

	[Fact]
	public void freeVersionPlaysTwoAtMost ()
	{
		// Players goes 2, 3, 4, then back to 1.
		foreach (bool playable in new[] { true, false, false, true }) {
			cmd ("click Players");
			Assert.Equal (playable, button ("Play").interactable);
			Assert.Equal (playable ? null : "full version only", find ("Tooltip") == null ? null : text ("Tooltip"));
		}
		// Two more clicks select three players, so Play leaves the scene in the menu.
		cmd ("click Players");
		cmd ("click Players");
		cmd ("click Play");
		Assert.Equal ("Menu", Engine.sceneName);
		// Once ads are disabled and a frame passes, Play becomes usable for three players.
		GoogleMobileAdsDemoScript.getInstance ().setAdsDisabled (true);
		cmd ("wait 0");
		Assert.True (button ("Play").interactable);
	}

	[Fact]
	public void storeAnswersUnpaid ()
	{
		Assert.False (StoreAssets.isFullVersion ());
		// The full version is reported only after the "full_version" item is in the inventory.
		StoreInventory.GiveItem ("full_version", 1);
		Assert.True (StoreAssets.isFullVersion ());
	}

	[Fact]
	public void throwsOnlyWhenAllowed ()
	{
		cmd ("click Mode");
		cmd ("click Play");
		// A short swipe throws nothing, while the long one throws all five dice and counts as the
		// first attempt.
		cmd ("swipe 900 500 950 520");
		Assert.Empty (Dice.allDice);
		cmd ("swipe 700 300 1200 700");
		Assert.Equal (5, Dice.allDice.Count);
		Assert.Equal (1, Game.Instance.attempts);
		foreach (RollingDie d in Dice.allDice) {
			place (d, face (2));
		}
		cmd ("wait 0");
		cmd ("click Sheet");
		// No attempt is counted while the sheet is open or while all five dice are taken.
		startThrow ();
		Assert.Equal (1, Game.Instance.attempts);
		cmd ("click Sheet");
		for (int i = 1; i <= 5; i++) {
			cmd ("click TakeDice" + i);
		}
		startThrow ();
		Assert.Equal (1, Game.Instance.attempts);
		cmd ("die 4");
		// This throw counts as the second attempt, and the sheet does not open while the dice
		// roll.
		startThrow ();
		cmd ("click Sheet");
		Assert.False (ScoreUI.instance.IsShowing);
		cmd ("wait 0");
		roll (6);
		Assert.Equal (3, Game.Instance.attempts);
		cmd ("click Sheet");
		// After the third attempt, a further throw is refused and the count stays at 3.
		startThrow ();
		Assert.Equal (3, Game.Instance.attempts);
		Assert.Empty (Engine.errors);
	}
}

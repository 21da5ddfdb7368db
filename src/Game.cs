/*
 * Keeps the rules and turn state of a five-dice game: players, scores for each player, attempts
 * per round, power-ups and the status line. DiceSpawn checks newRollAllowed and calls newRoll,
 * which clears the unkept dice and counts the attempt. LateUpdate then watches Dice.rolling. Once
 * the dice stop, it tallies the faces into hitsOfAKind, marks a die with no valid face as burning,
 * checks achievements, broadcasts the result, and opens the score UI after the last attempt. The
 * static scoring methods read hitsOfAKind from the singleton, so their results reflect the last
 * counted roll. Network messages go through Google Play Games real-time messaging and are sent
 * only on Android.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.util;
using Assets.Scripts.multiplayer;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using Soomla.Store;
using AssemblyCSharp;

public class Game : MonoBehaviour
{
	
	public GameObject coin;
	public Text currentPlayerLabel;
	public static Game Instance { get { return instance; } }

	/// <summary>
	/// Rebuilt in newGame and tested after every counted roll.
	/// </summary>
	private List<ThrowAchievement> achievementsDuringThrow = new List<ThrowAchievement> ();
	/// <summary>
	/// Selector objects found by the tags TakeDice1 to TakeDice5 in Awake. List position 0 holds
	/// TakeDice1, and a die's index selects its selector.
	/// </summary>
	private List<GameObject> takeDiceObjects = new List<GameObject> ();
	/// <summary>
	/// hitsOfAKind[v-1] is the number of dice showing v in the last counted roll; for 2,2,5,6,2 it
	/// is {0,3,0,0,1,1}.
	/// </summary>
	public int[] hitsOfAKind = new int[6];
	private int playerCount = 1;
	private const int TOTAL_GAME_MODES = 2;
	private RollingDie burning;
	private int maxDie = 5;
	public bool unlimitedRolls = false;
	public int attemptsPerRound = 3;
	private static Game instance = null;
	public GameObject leadingIndicator;
	private List<IPowerUp> currentPowerUps = new List<IPowerUp> ();
	public GameObject startPowerUp;
	public  GameObject throwAV;
	public Text throwAVTex;
	/// <summary>
	/// Stays -1 when offline or not on Android; isMyTurn treats a negative value as the local
	/// player's turn.
	/// </summary>
	private int myPlayerIndexInNetWork = -1;
	/// <summary>
	/// Seconds between position broadcasts while the dice are in flight.
	/// </summary>
	private float networkUpdateDelay = 0.2f;

	private GameObject actualStartPowerUp;
	/// <summary>
	/// playerNames must already exist, which newGame ensures, and index must be within it.
	/// </summary>
	internal void setPlayerName (int index, string playerName)
	{
		playerNames [index] = playerName;
		updateCurrentPlayerName ();
	}

	private int currentPlayer;
	private int[] score;
	public int attempts = 0;
	private bool rolled = false;
	private bool rollCounted = false;
	public bool pickScoreAllowed = false;
	private Text text;
	private static string statusText = string.Empty;
	public Text diceResult;
	public GameObject burningRerollButton;
	public const int GAME_MODE_CLASSIC = 1;
	public const int GAME_MODE_PLUS = 0;
	private string[] playerNames;
	private int gameMode;
	private const int GAME_STATE_CLEAR_STATE = 0;
	private const int GAME_STATE_BEFORE_FIRST_ROLL_OF_ROUND = 1;
	private const int GAME_STATE_NO_ATTEMPTS_LEFT = 2;
	private const int GAME_STATE_ROLLED_ONCE_AT_LEAST = 3;
	private const int GAME_STATE_ON_EDGE = 4;
	private const int GAME_STATE_ROLLING = 5;

	public string getStatusText ()
	{
		return statusText;
	}

	public void registerPowerUp (IPowerUp powerUp)
	{
		currentPowerUps.Add (powerUp);
	}

	public bool hasClearScoreCharge ()
	{
		IPowerUp clearScore = getPowerUp (PowerUpController.CLEAR_SCORE);
		if (clearScore == null) {
			return false;
		}
		return clearScore.containsCharges ();
	}

	/// <summary>
	/// Returns the first power-up of that type in the order they were registered, or null when none
	/// is registered.
	/// </summary>
	public IPowerUp getPowerUp (int type)
	{
		for (int i = 0; i < (currentPowerUps.Count); i++) {
			if (currentPowerUps [i].getPowerUpType () == type) {
				return currentPowerUps [i];
			} 				
		}
		return null;
	} 

	internal void takeDice (byte index)
	{
		TakeDice dieSelector = takeDiceObjects [index].GetComponent<TakeDice> ();
		Debug.Log ("Taking: " + index);
		dieSelector.take ();
	}

	/// <summary>
	/// Linear search by die index; returns null when no die has that index.
	/// </summary>
	internal RollingDie getDie (byte index)
	{
		foreach (RollingDie die in Dice.allDice) {
			if (die.index == index) {
				return die;
			}
		}
		return null;
	}

	internal void putBackDice (byte index)
	{
		takeDiceObjects [index].GetComponent<TakeDice> ().getKeptDie ().putBackToField ();
	}

	/// <summary>
	/// When networked, the count is the number of connected participants; otherwise it is the
	/// stored preference, which defaults to 1.
	/// </summary>
	public static int getPresetPlayerCount ()
	{
		if (NetworkConnectionController.enabled) {
			List<Participant> currentPlayers = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants (); 
			return currentPlayers.Count;
		}
		return PlayerPrefs.GetInt ("playerCount", 1);
	}

	/// <summary>
	/// Cycles the stored count 1→2→3→4→1.
	/// </summary>
	public static void incPresetPlayerCount ()
	{
		int playerCount = PlayerPrefs.GetInt ("playerCount", 1);
		playerCount++;
		if (playerCount > 4) {
			playerCount = 1;
		}
		PlayerPrefs.SetInt ("playerCount", playerCount);
		PlayerPrefs.Save ();
	}

	public static bool isMultiPlayer ()
	{
		return getPresetPlayerCount () > 1 || NetworkConnectionController.enabled;
	}

	public int getPlayerCount ()
	{
		return playerCount;
	}

	public int getCurrentPlayerIndex ()
	{
		return currentPlayer;
	}

	/// <summary>
	/// Networked Android games always use classic mode. Otherwise the stored value is used, and
	/// GetInt's default of 0 means PLUS.
	/// </summary>
	public static int getPresetGameMode ()
	{			
		if (Application.platform == RuntimePlatform.Android && NetworkConnectionController.enabled) {
			return GAME_MODE_CLASSIC;
		}
		return PlayerPrefs.GetInt ("gameMode");
	}

	/// <summary>
	/// The message is dropped when not on Android, when not networked, or when checkTurn is set and
	/// it is not the local player's turn.
	/// </summary>
	public void sendMessageIfConnected (GameMessage message, bool reliable = true, bool checkTurn = true)
	{
		
		if (Application.platform != RuntimePlatform.Android) {            
			return;
		}
		if (!NetworkConnectionController.enabled) {
			return;
		}
		if (checkTurn && !isMyTurn ()) {
			return;
		}
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, message.getTransferBuffer ());
	}



	public static void togglePresetGameMode ()
	{
		
		// Alternates between 0 and 1, for example (1 + 1) % 2 = 0.
		PlayerPrefs.SetInt ("gameMode", (getPresetGameMode () + 1) % TOTAL_GAME_MODES);
		PlayerPrefs.Save ();
	}

	public int getCurrentGameMode ()
	{
		return gameMode;
	}

	void newGame ()
	{
		// An existing array is reused, so names stored earlier through setPlayerName survive; when
		// networked, only the empty slots take participants' display names.
		if (playerNames == null) {
			playerNames = new string[getPresetPlayerCount ()];
		}
		if (NetworkConnectionController.enabled) {					
			int index = 0;
			foreach (Participant p in PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants ()) {
				if (playerNames [index] == null) {
					playerNames [index++] = p.DisplayName;
				}
			}
		} else {
			for (int i = 0; i < playerNames.Length; ++i) {
				// Offline, every slot is replaced by a translated label with a 1-based number.
				playerNames [i] = LocaleManager.instance.getTranslation ("Spieler: ") + (i + 1);
			}
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		achievementsDuringThrow.Clear ();
		achievementsDuringThrow.Add (StraightInAThrowAchievement.small ());
		achievementsDuringThrow.Add (StraightInAThrowAchievement.large ());
		achievementsDuringThrow.Add (new YatzyInAThrowAchievement ());

		// Mode, player count and network index are read before the score array is sized by player
		// count; newRound then runs last on the cleared state.
		gameMode = Game.getPresetGameMode ();
		playerCount = Game.getPresetPlayerCount ();
		myPlayerIndexInNetWork = getNetWorkPlayerIndex ();
		currentPlayer = 0;
		updateCurrentPlayerName ();
		ScoreUI.instance.initNewGame ();
		if (gameMode == GAME_MODE_PLUS) {
			Debug.Log ("Started newGame MODE PLUS");
		} else {
			Debug.Log ("Started newGame MODE Classic");
		}

		this.score = new int[playerCount];	
		this.rollCounted = false;
		this.rolled = false;
		this.pickScoreAllowed = false;
		Dice.Clear ();
		Array.Clear (hitsOfAKind, 0, hitsOfAKind.Length);
		newRound ();
	}

	/// <summary>
	/// Each registered power-up gets to change the result in turn, in registration order.
	/// </summary>
	public void applyPowerScorePowerUps (ScoreResult scoreResult)
	{
		for (int i = 0; i < currentPowerUps.Count; i++) {
			currentPowerUps [i].applyPowerUptoScore (scoreResult);
		}
	}

	public void addScore (int add)
	{
		score [currentPlayer] += add;
		ScoreUI.instance.incScoreCountedForPlayer (currentPlayer);
	}

	public int ScoreForSelectedPlayer {
		get { return score[ScoreUI.instance.getScorePlayerIndex()]; }

	}

	/// <summary>
	/// Uses slot 0 when there is no network index.
	/// </summary>
	public int ScoreForLocalPlayer {
		get {
			return score [((myPlayerIndexInNetWork < 0) ? 0 : myPlayerIndexInNetWork)];
		}
	}

	public int Score {
		get { return score[currentPlayer]; }

	}

	public bool Rolled {
		get { return rolled; }
		
	}

	public bool RollCounted {
		get { return rollCounted; }
		
	}

	public int getScore (int index)
	{
		return score [index];
	}

	/**
	 * current LeadingPlayer - Index
	 **/ 
	public int getCurrentLeadingPlayerIndex ()
	{
		// The first player with the highest score wins ties. Because max starts at -1, scores that
		// are all zero give index 0.
		if (!isMultiPlayer ()) {
			return 0;
		}
		int max = -1;
		int index = 0;
		for (int i = 0; i < playerCount; i++) {
			if (score [i] > max) {
				max = score [i];
				index = i;
			}
		}			
		return index;
	}

	/**
	 * current LeadingPlayer - Name
	 **/ 
	public string getCurrentLeadingPlayerName ()
	{
		if (!isMultiPlayer ()) {
			return "SinglePlayer";
		}
		// Players tied on the highest score are joined with ", "; the scores {20,10,20} give
		// "name0, name2".
		int max = -1;
		string player = string.Empty;
		for (int i = 0; i < playerCount; i++) {
			if (score [i] > max) {
				max = score [i];
				player = getPlayerName (i);
			} else if (score [i].Equals (max)) {
				player = player + ", " + getPlayerName (i);
			}
		}			
		return player;
	}

	void newRound ()
	{				
		// Resets the round. Every die is destroyed, kept ones included, and the selectors are
		// reactivated and emptied.
		attempts = 0;
		this.diceResult.text = string.Empty;
		// Only one item can burn and reroll.
		burning = null;
		for (int i = 0; i < takeDiceObjects.Count; i++) {
			takeDiceObjects [i].SetActive (true);
			takeDiceObjects [i].GetComponent<TakeDice> ().clearKeptDie ();
		}
		// The dice are copied into a separate list and destroyed afterwards, so the loop does not
		// run over Dice.allDice while the dice are being destroyed.
		List<RollingDie> removeList = new List<RollingDie> ();
		for (int i = 0; i < Dice.allDice.Count; i++) {
			RollingDie rdie = (RollingDie)Dice.allDice [i];
			removeList.Add (rdie);
		}
		for (int i = 0; i < removeList.Count; i++) {
			removeList [i].DestroyDie ();
		}
		// All dice are thrown away 
		rolled = false;

		// Every power-up is taken out of the inventory, and then the ones with no charges left are
		// dropped from the list.
		for (int i = 0; i < currentPowerUps.Count; i++) {
			currentPowerUps [i].removeFromInventory ();
		}
		currentPowerUps.RemoveAll (powerUp => !powerUp.containsCharges ());
		setStatus (GAME_STATE_BEFORE_FIRST_ROLL_OF_ROUND);
		Debug.Log ("new round started");
				
		// In PLUS mode each new round spawns a start power-up and a coin.
		if (gameMode == Game.GAME_MODE_PLUS) {
			Debug.Log ("new round started - MODE PLUS - spawning powerup");
			PowerUpController.spawn (actualStartPowerUp);
			PowerUpController.spawn (coin);
		} else {
			Debug.Log ("new round started - MODE Classic");
		}
		if (TutorialController.getCurrentStep () <= 0) {
			TutorialController.nextTutorialStep (1);
		}
		updateLeadingPlayer ();
		pickScoreAllowed = false;
	}

	public int getKeptDiceCount ()
	{
		int result = 0;
		foreach (RollingDie rollingDie in Dice.allDice) {
			if (rollingDie.die.Saved) {
				result++;
			}
		}
		return result;
	}

	private void setStatus (int status)
	{
		// The reroll button is hidden first, and only the ON_EDGE state shows it again.
		burningRerollButton.SetActive (false);
		if (status == GAME_STATE_CLEAR_STATE) {
			statusText = string.Empty;
		} else if (status == GAME_STATE_BEFORE_FIRST_ROLL_OF_ROUND) {			
			if (isMyTurn ()) {
				statusText = LocaleManager.instance.getTranslation ("Wischen Sie um zu würfeln");
			} else {
				statusText = LocaleManager.instance.getTranslation ("Dein Gegner ist dran");
			}
		} else if (status == GAME_STATE_NO_ATTEMPTS_LEFT) {
			if (isMyTurn ()) {
				statusText = LocaleManager.instance.getTranslation ("Wählen Sie eine Kombination");
			} else {
				statusText = LocaleManager.instance.getTranslation ("Dein Gegner wählt eine Kombination");
			}
		} else if (status == GAME_STATE_ROLLED_ONCE_AT_LEAST) {
			if (isMyTurn ()) {
				statusText = LocaleManager.instance.getTranslation ("Wählen Sie eine Kombination oder würfeln Sie");
			} else {
				statusText = LocaleManager.instance.getTranslation ("Dein Gegner ist dran");
			}
		} else if (status == GAME_STATE_ON_EDGE) {
			statusText = LocaleManager.instance.getTranslation ("Brennt ...");
			burningRerollButton.SetActive (true);
		} else if (status == GAME_STATE_ROLLING) {
			if (isMyTurn ()) {
				statusText = LocaleManager.instance.getTranslation ("Würfeln ...");
			} else {
				statusText = LocaleManager.instance.getTranslation ("Gegner würfelt ...");
			}
		}
	}

	public bool isMyTurn ()
	{
		if (!isMultiPlayer ()) {
			return true;
		}
		if (myPlayerIndexInNetWork < 0) {
			return true;
		}
		return myPlayerIndexInNetWork == currentPlayer;
	}

	/// <summary>
	/// Returns false while the score UI is showing, once all attempts are used (3 of 3 by default),
	/// when all five dice are kept, while dice are rolling, or when it is not the local player's
	/// turn.
	/// </summary>
	public bool newRollAllowed ()
	{		
		if (ScoreUI.instance.IsShowing) {
			return false;
		}
		return this.attempts < this.attemptsPerRound 
		&& getKeptDiceCount () < 5 
		&& !Dice.rolling && isMyTurn ();
	}

	public void updateLeadingPlayer ()
	{

		if (leadingIndicator && isMultiPlayer ()) {
			leadingIndicator.SetActive (getCurrentLeadingPlayerName ().Contains (getPlayerName (currentPlayer)) && Score != 0);
		} 
	}

	/// <summary>
	/// Prepares for a throw. While networked it broadcasts the local name with checkTurn off, then
	/// removes the unkept dice and clears their selectors.
	/// </summary>
	public void newRoll (bool network)
	{
		if (NetworkConnectionController.enabled) {
			sendMessageIfConnected (new SendPlayerNameMessage(getPlayerName(myPlayerIndexInNetWork), myPlayerIndexInNetWork), true, false);
		}
		updateLeadingPlayer ();
		// Only one item can burn and reroll.
		burning = null;
		pickScoreAllowed = true;
		rollCounted = false;
		rolled = false;
		diceResult.text = string.Empty;
		List<RollingDie> removeList = new List<RollingDie> ();
		for (int i = 0; i < Dice.allDice.Count; i++) {
			RollingDie rdie = (RollingDie)Dice.allDice [i];
			if (!rdie.die.Saved) {
				removeList.Add (rdie);
			}
		}
		for (int i = 0; i < removeList.Count; i++) {
			takeDiceObjects [removeList [i].index].GetComponent<TakeDice> ().clearKeptDie ();
			removeList [i].DestroyDie ();
		}
		// With unlimitedRolls the attempt is not counted, so the attempt limit in newRollAllowed
		// does not stop further rolls.
		if (!this.unlimitedRolls) {
			attempts++;
		}
		// This status is shown if no further roll will be allowed; LateUpdate replaces it with the
		// rolling status while the dice move.
		if (!newRollAllowed ()) {
			setStatus (GAME_STATE_NO_ATTEMPTS_LEFT);
		}
		GameEventsManager.incrementEventByOne (GameEventsManager.TOTAL_NUMBER_OF_DICE_ROLLS);
		TutorialController.nextTutorialStep (2);
		// Resetting rollingTime makes the first in-flight broadcast wait networkUpdateDelay
		// seconds.
		rollingTime = 0;
	}

	/// <summary>
	/// Matches the selector's index to a die's index and returns null when that die is not on the
	/// field.
	/// </summary>
	public Die getDieForSelector (GameObject selector)
	{
		int index = selector.GetComponent<TakeDice> ().index;
		foreach (RollingDie rollingDie in Dice.allDice) {
			if (rollingDie.index == index) {
				return rollingDie.die;
			} 
		}
		return null;
	}

	void Start ()
	{
		// Depends on Awake having set instance and found the selectors.
		newGame ();
	}

	/// <summary>
	/// Returns the local player's position in the connected-participant list, which is the same
	/// order newGame uses for names. It returns 0 if the player is not found, and -1 when offline
	/// or not on Android.
	/// </summary>
	int getNetWorkPlayerIndex ()
	{
		if (Application.platform != RuntimePlatform.Android || !NetworkConnectionController.enabled) {
			return -1;
		}
		Participant self = PlayGamesPlatform.Instance.RealTime.GetSelf ();
		List<Participant> others = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants ();
		for (int i = 0; i < others.Count; i++) {
			if (self.ParticipantId == others [i].ParticipantId) {
				return i;
			} 				
		}
		return 0;
	}

	public string getPlayerName (int index)
	{
		return playerNames [index];
	}

	private void updateCurrentPlayerName ()
	{
		if (currentPlayerLabel) {
			currentPlayerLabel.text = getPlayerName (currentPlayer);
		} 
	}

	/*
	 * Ends player's turn
	 * */
	public bool endPlayersTurn ()
	{					
		if (++currentPlayer == playerCount) {
			currentPlayer = 0;
		}
		ScoreUI.instance.setScorePlayerIndexToCurrent ();
		updateCurrentPlayerName ();
		newRound ();			
		return true;
	}

	void Awake ()
	{				
		text = GetComponent<Text> ();
		actualStartPowerUp = startPowerUp;
		// Always overwrites the singleton, so the last instance to wake becomes the one in use.
		instance = this;
		for (int i = 1; i < maxDie + 1; i++) {			
			takeDiceObjects.Add (GameObject.FindGameObjectWithTag ("TakeDice" + i));	
		}
	}

	private float rollingTime = 0;

	public float burningTimer;

	/// <summary>
	/// Works in three branches. While the dice roll, it shows the status and broadcasts positions
	/// on the local player's turn. Once they stop, it counts the result a single time. Otherwise it
	/// refreshes the score label. The selectors always follow the dice rotations.
	/// </summary>
	void LateUpdate ()
	{
		
		if (Dice.rolling) {
			rollingTime += Time.deltaTime;  
			burningTimer = 0;
			if (burning != null) {
				setStatus (GAME_STATE_ON_EDGE);
			} else {
				setStatus (GAME_STATE_ROLLING);
			}
			// Rolling could start again
			rollCounted = false;
			rolled = true;
			if (rollingTime > networkUpdateDelay && isMyTurn ()) {
				// here we send our dice throw result
				sendMessageIfConnected (new ThrowingDiceMessage (Dice.allDice, false), true, true);
				rollingTime = 0;
			}
		} else if (rolled && !rollCounted) {
			// The last registered power-up spawns its next item, but only when no die was burning.
			if (currentPowerUps.Count > 0 && burning == null) {
				currentPowerUps [currentPowerUps.Count - 1].spawnNext ();
			}		
			Array.Clear (hitsOfAKind, 0, hitsOfAKind.Length);
			rollCounted = true;
			if (Dice.allDice.Count != 5) {
				Debug.LogError ("only counting " + Dice.allDice.Count + "");
			}
            string score = string.Empty;
			
			burning = null;
			for (int i = 0; i < Dice.allDice.Count; i++) {
				RollingDie rdie = (RollingDie)Dice.allDice [i];
				// A value outside 1..6 means the die rests without a valid face. It becomes the
				// burning die and rollCounted stays false, so counting runs again every frame
				// until a reroll. The break leaves hitsOfAKind partly filled.
				int index = rdie.value - 1;
				if (index < hitsOfAKind.Length && index >= 0) {
					hitsOfAKind [rdie.value - 1]++;

					if (i < Dice.allDice.Count - 1) {
						// Builds a text such as "3, 5, 1, 6, 2".
						score += ("" + rdie.value + ", ");
					} else {
						score += ("" + rdie.value + "");
					}
					
												
				} else {
					this.burning = rdie;
					setStatus (GAME_STATE_ON_EDGE);
					// we have to redo this, so that the user can reroll					
					this.rollCounted = false;
					break;
				}
			}
			if (burning == null) {
				this.diceResult.text = score;
				checkThrowResultAchievements ();
				checkGeometryAchievements ();
				if (isMyTurn ()) {
					sendMessageIfConnected (new ThrowingDiceMessage (Dice.allDice, true), true, true);
				}					
				// On the last attempt the score UI opens, but only for the player whose turn it
				// is.
				if (attempts == attemptsPerRound) {
					setStatus (GAME_STATE_NO_ATTEMPTS_LEFT);
					if (isMyTurn ()) {
						ScoreUI.instance.setScoreUIVisible (true);
					}
				} else {
					setStatus (GAME_STATE_ROLLED_ONCE_AT_LEAST);
				}
			}
		} else if (ScoreUI.instance != null) {
			text.text = LocaleManager.instance.getTranslation ("Punkte: ") + ScoreForSelectedPlayer;
		}		
		foreach (RollingDie rollingDie in Dice.allDice) {
			takeDiceObjects [rollingDie.index].transform.localRotation = rollingDie.gameObject.transform.localRotation;
		}
		// Once the dice have stopped, each selector's rotation is passed through Die.unrotate.
		for (int i = 0; !Dice.rolling && i < takeDiceObjects.Count; i++) {
			Die.unrotate (takeDiceObjects [i].transform);
		}
	}

	private void checkGeometryAchievements ()
	{
		foreach (RollingDie rollingDie in Dice.allDice) {
			// With scale.y 1 and position y 2.9 this gives 0.1, which is below 0.2, so
			// StapleDriverAchievement is tested once.
			float position = rollingDie.gameObject.transform.localScale.y * 3 - rollingDie.gameObject.transform.position.y;
			if (position < 0.2f) {
				new StapleDriverAchievement ().testAndReport (hitsOfAKind, attempts, 0);
				break;
			}
		}

	}

	/// <summary>
	/// Each achievement is tested with the face counts, attempts and number of kept dice. Each one
	/// that reports success shows its name and plays the fireworks.
	/// </summary>
	private void checkThrowResultAchievements ()
	{
		int keptDieCount = getKeptDiceCount ();
		foreach (ThrowAchievement achievement in achievementsDuringThrow) {
			if (achievement.testAndReport (hitsOfAKind, attempts, keptDieCount)) {
				this.throwAVTex.text = achievement.getLocalizedName ();
				this.throwAV.SetActive (true);
				ScoreUI.instance.achievementFirework.Play ();
			}
		}
	}

	public void addCoins (int amount)
	{
		// Coins go into the Soomla store inventory.
		StoreInventory.GiveItem (StoreAssets.COINS_ITEM_ID, amount);
	}

	/// <summary>
	/// Needs a burning die to be set; the button that leads here is shown only in the ON_EDGE
	/// state.
	/// </summary>
	public void rerollBurning ()
	{
		burningRerollButton.SetActive (false);
		burning.ReRoll ();
		burning = null;
		burningTimer = 0;
	}

	public bool isBurning ()
	{
		return (burning != null);
	}

	/// <summary>
	/// Counts runs of faces that appear at least once and scores as soon as a run reaches the
	/// required length. For {1,1,1,1,0,1} with straights 4, the run reaches 4 at face four and
	/// scores 30; with straights 5 the run breaks at face five and scores 0.
	/// </summary>
	public static ScoreResult getCurrentRollScoreAsStraight (int straights, ScoreResult scoreResult)
	{		
						
		int straight = 0;
		scoreResult.MaxScore = (straights >= 5 ? 40 : 30);
	
		for (int i = 0; i < instance.hitsOfAKind.Length; i++) {
			if (instance.hitsOfAKind [i] >= 1) {
				straight++;
				if (straight == straights) {
					scoreResult.CurrentScore = scoreResult.MaxScore;
					return scoreResult;
				}
			} else {
				straight = 0;
			}
		}
		scoreResult.CurrentScore = straight >= straights ? scoreResult.MaxScore : 0;
		return scoreResult;
	}

	/// <summary>
	/// Scores 25 only when one face appears exactly twice and another exactly three times; five of
	/// a kind does not count.
	/// </summary>
	public static ScoreResult getCurrentRollScoreAsFullHouse (int unused, ScoreResult scoreResult)
	{
		bool hasPair = false;
		bool hasThreeOfAKind = false;
		for (int i = 0; i < instance.hitsOfAKind.Length; i++) {
			if (instance.hitsOfAKind [i] == 2) {
				hasPair = true;
			} 
			if (instance.hitsOfAKind [i] == 3) {
				hasThreeOfAKind = true;
			} 
		}
		scoreResult.CurrentScore = (hasPair && hasThreeOfAKind) ? 25 : 0;
		scoreResult.MaxScore = 25;
		return scoreResult;
	}

	/// <summary>
	/// Scores 50 when any face appears five times.
	/// </summary>
	public static ScoreResult getCurrentRollScoreAsYatzy (int unused, ScoreResult scoreResult)
	{
		scoreResult.MaxScore = 50;
		scoreResult.CurrentScore = 0;
		for (int i = 0; i < instance.hitsOfAKind.Length; i++) {
			if (instance.hitsOfAKind [i] == 5) {
				scoreResult.CurrentScore = 50;
				break;
			} 
		}
		return scoreResult;
	}

	/// <summary>
	/// Count times face value: three 4s give 12 out of a possible 20. roll must be between 1 and 6.
	/// </summary>
	public static ScoreResult getCurrentRollScoreAsSingle (int roll, ScoreResult res)
	{		
		res.CurrentScore = instance.hitsOfAKind [roll - 1] * roll;
		res.MaxScore = roll * 5;
		return res;		
	}

	/// <summary>
	/// Gets the current roll to score of three or four (three or four dices with same numbers) 
	/// </summary>
	/// <returns>The current roll to score of a kind.</returns>
	public static ScoreResult getCurrentRollScoreOfAKind (int roll, ScoreResult scoreResult)
	{
		int kinds = -1;																
		scoreResult.MaxScore = 30;
		int sum = 0;
		for (int i = 0; i < instance.hitsOfAKind.Length; i++) {
			if (instance.hitsOfAKind [i] >= roll) {
				kinds = i;
			} 
			sum += (instance.hitsOfAKind [i] * (i + 1));
		}	 
		if (kinds >= 0) {																	
			scoreResult.CurrentScore = sum;																		   
		} else {
			scoreResult.CurrentScore = 0;
		}
		return scoreResult;
	}

	public static class GameMode
	{
		// Online matches: classic, no random power-ups; scores go to the other leaderboard.
		public const int MultiPlayerZeroRandom = GAME_MODE_CLASSIC;
		// Preset tutorial; the mode toggle never gives this value.
		public const int PRESET_TUTORIAL = 2;
	}
}

/*
 * Turns swipes on the touch screen into dice throws, and replays throws that another player made.
 * Each touch is raycast into the scene to get the swipe's start and end points. A long enough
 * swipe calls the private RollDie overload, which seeds DiceRandom and UnityEngine.Random with the
 * same seed, has Game clear the unkept dice and count the attempt, and throws the remaining dice
 * in the current player's color. A local throw then sends a RollStartMessage holding its start,
 * force and seed. The receiving side stores these through InitDiceRollNetwork, and replay later
 * rolls with them and feeds the recorded DicePosition events to each unkept die.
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

public class DiceSpawn : MonoBehaviour
{
	public int maxDie = 5;
	public int maxAttempts = 3;
	public Text debugText;
	public Vector3 rollTarget = new Vector3 (0, 0, 0);
	public Vector3 maxForce = new Vector3 (7, 4, 3);
	public float minus = -35;
	public float multiply = 20;
	private Vector3 startPos;
	private Vector3 endPos;
	private Vector3 delta;
	public string[] dice_colors = new string[] { "blue", "red", "blue", "yellow", "black" };
	RaycastHit lhit;
	Ray lray;
	LineRenderer line;

	/// <summary>
	/// Singleton set by the first instance's Awake; only that instance fetches its LineRenderer and
	/// sets the line width.
	/// </summary>
	public static DiceSpawn instance;
	private Vector3 remoteDiceSpawnPosition;
	private Vector3 remoteForce;
	private int remoteSeed;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
			line = GetComponent<LineRenderer> ();
			line.SetWidth (5, 5);
		}
	}


	public void RollDie ()
	{
		// Reads the current global seed and applies it to both generators, so that Force's
		// DiceRandom values and the physics throw come from one seed. Nothing is thrown while the
		// score UI is showing.
		int seed = UnityEngine.Random.seed;
		DiceRandom.setSeed (seed);
		UnityEngine.Random.seed = seed;
		if (!ScoreUI.instance.IsShowing) {
			RollDie (transform.position, Force (), seed, false);
		}
	}

	public void InitDiceRollNetwork (Vector3 start, Vector3 force, int seed)
	{
		remoteDiceSpawnPosition = start;
		remoteForce = force;
		remoteSeed = seed;
	}

	public void RerollBurnin ()
	{
		if (!ScoreUI.instance.IsShowing) {
			Game.Instance.rerollBurning ();
		}
	}


	/// <summary>
	/// Playback skips newRollAllowed, because a remote throw is replayed while it is not the local
	/// player's turn and newRollAllowed requires isMyTurn. Seeding both generators again means an
	/// equal seed gives an equal throw on each device.
	/// </summary>
	void RollDie (Vector3 start, Vector3 force, int seed, bool playback)
	{
		if (!playback && !Game.Instance.newRollAllowed ()) {
			return;
		} 
		DiceRandom.setSeed (seed);
		UnityEngine.Random.seed = seed;

		Game.Instance.newRoll (playback);
		// Only unkept dice are thrown: with maxDie 5 and 2 kept dice the spec is "3d6".
		int dieToRoll = maxDie - Game.Instance.getKeptDiceCount ();
		// The current player index selects the die color, so it must be a valid index into
		// dice_colors, which has five entries.
		string diceColor = dice_colors [Game.Instance.getCurrentPlayerIndex ()];
		Dice.Roll (dieToRoll + "d6", "d6-" + diceColor + "-dots", start, force);

		if (!playback) {
			ThrowingDiceMessage.prepareSending ();
			Game.Instance.sendMessageIfConnected (new RollStartMessage (start, force, seed));
		}
	}

	/// <summary>
	/// Order matters here: the roll has to create the dice first, then each unkept die is prepared,
	/// then it gets its events, and only then does the replay start. Events are matched to dice by
	/// ID through Game.getDie.
	/// </summary>
	public void replay (List<DicePosition> replay)
	{
		RollDie (remoteDiceSpawnPosition, remoteForce, remoteSeed, true);

		foreach (RollingDie die in Dice.allDice) {
			if (die.die.Saved) {
				continue;
			} 				
			DicePositionReplay repl = die.die.GetComponent<DicePositionReplay> ();
			repl.prepareReplay ();
		}

		foreach (DicePosition dp in replay) {
			RollingDie die = Game.Instance.getDie (dp.GetID);
			DicePositionReplay repl = die.die.GetComponent<DicePositionReplay> ();
			repl.addReplayEvent (dp);
		}

		foreach (RollingDie die in Dice.allDice) {
			if (die.die.Saved) {
				continue;
			} 				
			DicePositionReplay repl = die.die.GetComponent<DicePositionReplay> ();
			repl.startReplay ();
		}
	}


	/// <summary>
	/// The aim point is rollTarget plus a random x and z offset scaled by maxForce, with y fixed at
	/// 50. Its direction from this spawner is normalized and then scaled by a random factor times
	/// 150; if nextFloat returned 0.5, the force length would be 75.
	/// </summary>
	Vector3 Force ()
	{
		Vector3 out_force = rollTarget + new Vector3 (maxForce.x * DiceRandom.nextFloat (), 50, maxForce.z * DiceRandom.nextFloat ());

		out_force = out_force - this.transform.position;
		out_force = out_force.normalized;
		out_force *= DiceRandom.nextFloat () * 150;


		return out_force;
	}
	// Update is called once per frame
	void Update ()
	{
		// Touches are ignored for half a second after the score UI closes, so a touch made right
		// after closing it does not start a swipe.
		if (ScoreUI.instance == null || (Time.time - ScoreUI.instance.getClosedTime ()) < 0.5f) { 
			return;
		}
					
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Began) {
				lray = Camera.main.ScreenPointToRay (touch.position);
				if (Physics.Raycast (lray, out lhit)) {
					startPos = lhit.point;
					line.SetPosition (0, startPos);
				}

			} else if (touch.phase == TouchPhase.Moved) {

				lray = Camera.main.ScreenPointToRay (touch.position);
				if (Physics.Raycast (lray, out lhit)) {
					endPos = lhit.point;
					line.SetPosition (1, endPos);
					line.enabled = true;
				}

			} else if (touch.phase == TouchPhase.Ended) {

				lray = Camera.main.ScreenPointToRay (touch.position);
				if (Physics.Raycast (lray, out lhit)) {
					endPos = lhit.point;

				}
				line.enabled = false;

				delta = endPos - startPos;

				if (startPos.z < -31) {
					startPos.z = 31;
				}

				// Swipes of 30 units or less are ignored. The force points along the swipe and its
				// length is the square root of the swipe length, so a 64-unit swipe gives a force
				// of length 8.
				if (delta.magnitude > 30) { 
					RollDie (startPos, (endPos - startPos).normalized * Mathf.Sqrt (delta.magnitude), UnityEngine.Random.seed, false);
				} 

			}
			// After each touch both points are set back to height 20, so a start point set by an
			// earlier Began reaches the throw at y = 20.
			startPos.y = 20;
			endPos.y = 20;	
		}
	}


}

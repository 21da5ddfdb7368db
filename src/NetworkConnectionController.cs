using System.Collections.Generic;
using Assets.Scripts.multiplayer;
using UnityEngine;

/// <summary>
/// Holds the network mode and dispatches received messages in order, each after the delay of the
/// one before.
/// </summary>
public class NetworkConnectionController : MonoBehaviour
{
	// Network mode: set by MainMenuControl.NewGame, cleared by ScoreUI.endGame.
	public static bool enabled;

	public static NetworkConnectionController instance;

	private Queue<GameMessage> messages = new Queue<GameMessage> ();
	// Time.time from which the next message may be dispatched.
	private float nextDispatchTime;

	void Awake ()
	{
		instance = this;
	}

	public void addEventForDispatch (GameMessage message)
	{
		messages.Enqueue (message);
	}

	// Received messages not dispatched yet; the host runs frames until none waits.
	public int waitingCount ()
	{
		return messages.Count;
	}

	void Update ()
	{
		// Several messages go in one frame when their delays are 0; none once the match is over.
		while (enabled && messages.Count > 0 && Time.time >= nextDispatchTime) {
			GameMessage message = messages.Dequeue ();
			message.dispatch ();
			nextDispatchTime = Time.time + message.getDispatchDelay ();
		}
	}

	/// <summary>
	/// A lost connection ends a running match as the opponent's surrender does.
	/// </summary>
	public void setConnected (bool connected)
	{
		// ScoreUI.instance is null once the match is over.
		if (connected || ScoreUI.instance == null) {
			return;
		}
		ScoreUI.instance.endGame ();
	}
}

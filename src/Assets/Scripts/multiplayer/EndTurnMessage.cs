/*
 * Network event with op code 2 that ends the remote player's turn. Its payload is the turn's
 * maximum score, its current score (both Int32) and the ID string of the scoring event. Dispatch
 * hides the score panel, books the score through ScoreUI, adds the returned points to the game and
 * ends the turn. It plays the twirl animation when every score is taken, then tells the HUD it is
 * this player's turn.
 */
using UnityEngine;
using AssemblyCSharp;
using System.IO;


namespace Assets.Scripts.multiplayer
{
	public class EndTurnMessage : EventMessage
	{
		private ScoreResult scoreInThisTurn;
		private string eventID;
		
		public EndTurnMessage () : base (2)
		{
		}
		
		public EndTurnMessage(ScoreResult score, string eventID) : this()
		{
			this.scoreInThisTurn = score;
			this.eventID = eventID;
		}
		
		public override GameMessage clone ()
		{
			return new EndTurnMessage ();
		}

		public override void dispatch ()
		{
			ScoreUI.instance.setScoreUIVisible(false);
			// The points added to the game come from ScoreUI, not straight from the received
			// score.
			int points = ScoreUI.instance.takeScoreByRemoteEvent(eventID, scoreInThisTurn);
			Game.Instance.addScore(points);
			bool allScored = Game.Instance.endPlayersTurn();
			if (allScored) {
				TwirlAnimation.startAnimation();
			}
			HUD.instance.setYourTurn(scoreInThisTurn.CurrentScore, GameEventsManager.findNameForEventID(eventID));
		}

		/// <summary>
		/// The write order, MaxScore then CurrentScore then eventID, must match readFromBuffer
		/// exactly.
		/// </summary>
		public override void fillTransferBuffer (BinaryWriter writer)
		{
			writer.Write(this.scoreInThisTurn.MaxScore);
			writer.Write(this.scoreInThisTurn.CurrentScore);
			writer.Write(this.eventID);
		}

		public override void readFromBuffer (BinaryReader r)
		{
			scoreInThisTurn = new ScoreResult();
			this.scoreInThisTurn.MaxScore = r.ReadInt32();
			this.scoreInThisTurn.CurrentScore = r.ReadInt32();
			this.eventID = r.ReadString();
		}
	}
}

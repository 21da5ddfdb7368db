/*
 * Receives Google Play Games real-time multiplayer callbacks. Leaving the room, a participant
 * leaving and peers disconnecting all mark NetworkConnectionController as disconnected. Incoming
 * data is decoded by GameMessageFactory and queued on that controller for dispatch. A successful
 * room connection starts a networked game and a failed one leaves the room. The waiting room UI is
 * opened on the first setup progress report.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;

namespace Assets.Scripts.multiplayer
{
	internal class NetWorkListener : RealTimeMultiplayerListener
	{
		private bool showingWaitingRoom = false;

		public NetWorkListener ()
		{
		}


		public void OnLeftRoom ()
		{
			Debug.Log("left room");
			if (NetworkConnectionController.instance != null) {
				NetworkConnectionController.instance.setConnected (false);
			}

		}


		public void OnParticipantLeft (Participant participant)
		{
			Debug.Log (participant + " left room");
			if (NetworkConnectionController.instance != null) {
				NetworkConnectionController.instance.setConnected (false);
			}
		}


		public void OnPeersConnected (string[] participantIds)
		{
			Debug.Log ("participant connected: " + participantIds.Length);
		}


		public void OnPeersDisconnected (string[] participantIds)
		{
			Debug.Log ("participants disconnected: " + participantIds.Length);
			if (NetworkConnectionController.instance != null) {
				NetworkConnectionController.instance.setConnected (false);
			}
		}


		public void OnRealTimeMessageReceived (bool isReliable, string senderId, byte[] data)
		{


			GameMessage message = GameMessageFactory.fromBytes(data);
			// The message is only queued here; running it is left to the controller.
			NetworkConnectionController.instance.addEventForDispatch (message);
		}


		public void OnRoomConnected (bool success)
		{
			Debug.Log ("Connected to room: " + success);
			if (success) {
				MainMenuControl.NewGame(true);
			}
			else {
				// On a failed connection the room is left again.
				PlayGamesPlatform.Instance.RealTime.LeaveRoom();
			}
		}

		public void OnRoomSetupProgress (float percent)
		{
			Debug.Log ("room setup progress: " + percent);
			// The flag is set once and never cleared, so this listener opens the waiting room UI
			// only once.
			if (!this.showingWaitingRoom)
			{
				this.showingWaitingRoom = true;
				PlayGamesPlatform.Instance.RealTime.ShowWaitingRoomUI ();
			}			
		}

	}
}

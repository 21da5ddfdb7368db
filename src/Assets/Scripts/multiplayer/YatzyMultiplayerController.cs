/*
 * Scene component that handles Play Games invitations and room creation. Awake creates one
 * NetWorkListener that every accept and create call shares, and stores the static instance. Start
 * fetches pending invitations. An invitation is either accepted at once or stored and shown with a
 * button, and acceptInvitation and declineInvitation act on the stored one and then clear it.
 * Creating a game first shows an interstitial ad, then leaves any current room and opens the
 * invitation screen.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.UI;


namespace Assets.Scripts.multiplayer
{
	internal class YatzyMultiplayerController : MonoBehaviour {
		NetWorkListener listener;
		/// <summary>
		/// invitationDelegate goes through this reference, so it can only be used after Awake has
		/// run.
		/// </summary>
		private static YatzyMultiplayerController instance;
		public GameObject invitationButton;
		public Text inviterName;
		private Invitation mIncomingInvitation;

		// Use this for initialization
		void Awake () {
			this.listener = new NetWorkListener();
			instance = this;
		}
		
		void Start () {
			refreshInvites();
		}

		public static YatzyMultiplayerController getInstance()
		{
			return instance;
		}

		public void acceptInvitation() 
		{
			PlayGamesPlatform.Instance.RealTime.ShowWaitingRoomUI();
			// This needs an invitation stored by OnInvitationReceived; the field is cleared right
			// after use.
			PlayGamesPlatform.Instance.RealTime.AcceptInvitation(this.mIncomingInvitation.InvitationId, this.listener);
			invitationButton.SetActive(false);
			mIncomingInvitation = null;
		}
		
		public void declineInvitation()
		{
			PlayGamesPlatform.Instance.RealTime.DeclineInvitation(this.mIncomingInvitation.InvitationId);
			invitationButton.SetActive(false);
			mIncomingInvitation = null;
			refreshInvites();
		}
		
		public void refreshInvites()
		{
			// Invitations are fetched only on Android with an authenticated local user.
			if (Social.localUser.authenticated && Application.platform == RuntimePlatform.Android) 
			{
				PlayGamesPlatform.Instance.RealTime.GetAllInvitations (handleInvitationList);
			}
		}

		void handleInvitationList(Invitation[] invitations)
		{
			// Only the first pending invitation is shown; any others wait for a later refresh.
			if (invitations.Length > 0) 
			{
				OnInvitationReceived(invitations[0], false);
			}
		}

		
		public static void invitationDelegate(Invitation invitation, bool shouldAutoAccept) 
		{
			instance.OnInvitationReceived(invitation, shouldAutoAccept); 
		}

		void OnInvitationReceived (Invitation invitation, bool shouldAutoAccept) 
		{
			if (shouldAutoAccept && invitation != null)  
			{
				PlayGamesPlatform.Instance.RealTime.ShowWaitingRoomUI();
				PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitation.InvitationId, listener);
				// If the room is already connected the game starts here; otherwise
				// NetWorkListener.OnRoomConnected starts it.
				if (PlayGamesPlatform.Instance.RealTime.IsRoomConnected()) {
					MainMenuControl.NewGame(true);
				}
			}
			else if (invitation != null)
			{
				invitationButton.SetActive(true);
				// The label shows the translated prefix, a line break and then the inviter's
				// display name.
				inviterName.text = LocaleManager.instance.getTranslation("Herausforderung von ") + "\n" + invitation.Inviter.DisplayName;
				mIncomingInvitation = invitation;
			}
		}
		
		private void doCreateNetworkMultiplayerGame () {
			PlayGamesPlatform.Instance.RealTime.LeaveRoom();
			
			// Asks for exactly one opponent, minimum and maximum both 1, with game variant 0.
			PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(1, 1, 0, listener);
		}
		
		public void createNetworkMultiplayerGame() {
			// The room is created only in the callback after the interstitial ad.
			GoogleMobileAdsDemoScript.getInstance().ShowInterstitial(doCreateNetworkMultiplayerGame);
		}
	}
}

// Stands in for Google Play Games' real-time room client; the opponent is played by the host.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    // One room at most, holding this player and one opponent.
    public class RealTimeClient
    {
        private readonly PlayGamesLocalUser user;
        private readonly List<Invitation> invitations = new List<Invitation>();
        private int invitationsMade;
        private RealTimeMultiplayerListener listener; // set while in a room
        private Participant opponent;                 // null once the opponent left

        internal RealTimeClient(PlayGamesLocalUser user) { this.user = user; }

        // The opponent is GPG_OPPONENT_NAME / GPG_OPPONENT_ID.
        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant,
            RealTimeMultiplayerListener listener)
        {
            string name = PlayGamesLocalUser.setting("GPG_OPPONENT_NAME", "Opponent");
            join(listener, new Participant(name, opponentId()));
        }

        public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener)
        {
            Invitation invitation = invitations.Find(i => i.InvitationId == invitationId);
            if (invitation == null)
            {
                listener.OnRoomConnected(false);
                return;
            }
            invitations.Remove(invitation);
            join(listener, invitation.Inviter);
        }

        public void DeclineInvitation(string invitationId)
        {
            invitations.RemoveAll(i => i.InvitationId == invitationId);
        }

        public void GetAllInvitations(Action<Invitation[]> callback)
        {
            callback(invitations.ToArray());
        }

        public Participant GetSelf()
        {
            return new Participant(PlayGamesLocalUser.setting("GPG_PLAYER_NAME", "Player"),
                PlayGamesLocalUser.setting("GPG_PLAYER_ID", "player-1"));
        }

        // Everyone in the room, ordered by participant id as the service orders them.
        public List<Participant> GetConnectedParticipants()
        {
            List<Participant> result = new List<Participant>();
            if (listener == null) return result;
            result.Add(GetSelf());
            if (opponent != null) result.Add(opponent);
            result.Sort((a, b) => string.CompareOrdinal(a.ParticipantId, b.ParticipantId));
            return result;
        }

        public bool IsRoomConnected() { return listener != null; }

        public void ShowWaitingRoomUI() { Engine.report("gpg: waiting room shown"); }

        public void LeaveRoom()
        {
            if (listener == null) return;
            RealTimeMultiplayerListener left = listener;
            listener = null;
            opponent = null;
            Engine.answerLater(left.OnLeftRoom); // the service answers on a later frame
        }

        // Each message is printed as "send " and its bytes in hex.
        public void SendMessageToAll(bool reliable, byte[] data)
        {
            if (listener == null) return;
            Engine.report("send " + Convert.ToHexString(data));
        }

        // Host hook: the opponent invites this player.
        public void deliverInvitation(string inviterName)
        {
            invitationsMade++;
            Invitation invitation = new Invitation("invitation-" + invitationsMade,
                new Participant(inviterName, opponentId()));
            invitations.Add(invitation);
            PlayGamesClientConfiguration config = PlayGamesPlatform.Configuration;
            if (config != null && config.InvitationDelegate != null) config.InvitationDelegate(invitation, false);
        }

        // Host hook: the opponent sends a message, given as hex.
        public void deliverMessage(string hex)
        {
            if (listener == null || opponent == null) return;
            listener.OnRealTimeMessageReceived(true, opponent.ParticipantId, Convert.FromHexString(hex.Trim()));
        }

        // Host hook: the opponent drops out of the room.
        public void opponentLeaves()
        {
            if (listener == null || opponent == null) return;
            string id = opponent.ParticipantId;
            opponent = null;
            listener.OnPeersDisconnected(new string[] { id });
        }

        // Rooms need a signed-in player; the room fills at once.
        private void join(RealTimeMultiplayerListener listener, Participant opponent)
        {
            if (!user.authenticated)
            {
                listener.OnRoomConnected(false);
                return;
            }
            this.listener = listener;
            this.opponent = opponent;
            listener.OnRoomSetupProgress(50f); // this player in, opponent joining
            listener.OnRoomConnected(true);
        }

        private static string opponentId()
        {
            return PlayGamesLocalUser.setting("GPG_OPPONENT_ID", "player-2");
        }
    }
}

// Stands in for Google Play Games' event counters.
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
        ulong CurrentCount { get; }
    }

    public class Event : IEvent
    {
        public Event(ulong currentCount) { CurrentCount = currentCount; }
        public ulong CurrentCount { get; private set; }
    }

    // Keeps one count per event id for the signed-in player.
    public class EventsClient
    {
        private readonly PlayGamesLocalUser user;
        private readonly Dictionary<string, ulong> counts = new Dictionary<string, ulong>();

        internal EventsClient(PlayGamesLocalUser user) { this.user = user; }

        public void IncrementEvent(string eventId, uint stepsToIncrement)
        {
            if (!user.authenticated) return;
            counts[eventId] = count(eventId) + stepsToIncrement;
        }

        public void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback)
        {
            if (!user.authenticated) callback(ResponseStatus.NotAuthorized, null);
            else callback(ResponseStatus.Success, new Event(count(eventId)));
        }

        private ulong count(string eventId)
        {
            ulong value;
            return counts.TryGetValue(eventId, out value) ? value : 0;
        }
    }
}

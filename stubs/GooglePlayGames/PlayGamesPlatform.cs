// Stands in for Google Play Games' platform: sign-in, achievements, leaderboards, events, rooms.
using System;
using System.Globalization;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;
        // Kept across reset(), as the game configures the platform only once per run.
        private static PlayGamesClientConfiguration configuration;

        public static bool DebugLogEnabled;

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform();
                return instance;
            }
        }

        internal static PlayGamesClientConfiguration Configuration { get { return configuration; } }

        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        private readonly RealTimeClient realTime;
        private readonly EventsClient events;

        private PlayGamesPlatform()
        {
            realTime = new RealTimeClient(user);
            events = new EventsClient(user);
        }

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            configuration = config;
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        // Host hook: forget rooms, invitations, event counts and sign-in.
        public static void reset()
        {
            bool active = Social.Active == instance;
            instance = null;
            if (active) Activate();
        }

        public ILocalUser localUser { get { return user; } }
        public RealTimeClient RealTime { get { return realTime; } }
        public EventsClient Events { get { return events; } }

        // Reports need a signed-in player; otherwise the service refuses them.
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            report("report achievement " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture), callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            report("report score " + score + " to " + board, callback);
        }

        private void report(string line, Action<bool> callback)
        {
            if (user.authenticated) Engine.report(line);
            if (callback != null) callback(user.authenticated);
        }
    }
}

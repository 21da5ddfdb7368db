// Stands in for Google Play Games' signed-in player; the player comes from the environment.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public class PlayerStats
        {
            public int DaysSinceLastPlayed { get; internal set; }
            public float SessPercentile { get; internal set; }
            public float AvgSessonLength { get; internal set; }
        }

        private bool signedIn;
        private string name = "";

        public bool authenticated { get { return signedIn; } }
        public string userName { get { return name; } }

        // Signs in as GPG_PLAYER_NAME.
        public void Authenticate(Action<bool> callback)
        {
            name = setting("GPG_PLAYER_NAME", "Player");
            signedIn = true;
            if (callback != null) callback(true);
        }

        // No play history is kept here, so every figure is zero.
        public void GetStats(Action<CommonStatusCodes, PlayerStats> callback)
        {
            if (!signedIn) callback(CommonStatusCodes.SignInRequired, null);
            else callback(CommonStatusCodes.Success, new PlayerStats());
        }

        internal static string setting(string variable, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}

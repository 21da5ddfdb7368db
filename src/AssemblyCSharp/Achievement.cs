/*
 * Base for end-of-round achievements: each subclass decides in fillUnlockedAchievements whether to
 * add itself to a list, and reportAchievement sends the stored ID to Unity's Social API as fully
 * complete.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

namespace AssemblyCSharp {
    public abstract class Achievement
    {

        protected string achievementID;
        private bool isMultiPlayerAchievement;

        public abstract void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind);


        /// <summary>
        /// The single-argument form leaves the achievement single-player only, so it is never
        /// reported during a multiplayer game.
        /// </summary>
        public Achievement(string achievementID)
        {
            this.achievementID = achievementID;
            this.isMultiPlayerAchievement = false;
        }


        public Achievement(string achievementID, bool isMultiPlayerAchievement)
        {
            this.achievementID = achievementID;
            this.isMultiPlayerAchievement = isMultiPlayerAchievement;
        }

        public bool reportAchievement()
        {
            bool res = false;
            // Reports everything in single player, but in multiplayer only achievements built with
            // the flag set to true.
            bool enableReport = isMultiPlayerAchievement && Game.isMultiPlayer() || !Game.isMultiPlayer();
            if (Social.localUser.authenticated && enableReport)
            {

                Social.ReportProgress(achievementID, 100, (bool success) =>
                {
                    res = success;
                });
            }
            return res;
        }


    }
}

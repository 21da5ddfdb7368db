/*
 * Achievements judged on a single throw: each subclass decides in isFullFilled from the per-slot
 * counts, the attempt number and how many dice were kept, and testAndReport turns a positive
 * result into a cheer sound plus a Social progress report. Reporting is skipped when the local
 * user is not authenticated or a single-player-only achievement fires in a multiplayer game, but
 * the method still returns true. The name doubles as a translation key for getLocalizedName.
 */
using Assets.Scripts.sounds;
using UnityEngine;

namespace AssemblyCSharp
{
    public abstract class ThrowAchievement
    {
        //the id of the achievement
        private string achievementID;
        //flag indicating whether the achievement
        //can only be reported in multi player game
        private bool isMultiPlayerAchievement;

        //the name of the corresponding achievement
        private string name;

        //test if the achievement applies to a certain dice configuration

        public abstract bool isFullFilled(int[] hitsOfAkind, int attempts, int keptDice);

        public ThrowAchievement(string id, string name, bool isMultiPlayerAchievement = false)
        {
            this.achievementID = id;
            this.isMultiPlayerAchievement = isMultiPlayerAchievement;
            this.name = name;

        }

        //test if the achievement comes true and reports it
        //if requested. Returns true if the achievement is fulfilled.
        public bool testAndReport(int[] hitsOfAkind, int attempts, int keptDice)
        {
            bool enableReport = isMultiPlayerAchievement && Game.isMultiPlayer() || !Game.isMultiPlayer();
            if (!isFullFilled(hitsOfAkind, attempts, keptDice))
            {
                return false;
            }
            else
            {
                SoundManager.playEffect("cheer");
                if (Social.localUser.authenticated && enableReport)
                {

                    // Reports 100 percent progress and ignores the outcome; the return value
                    // depends only on isFullFilled.
                    Social.ReportProgress(achievementID, 100, (bool success) =>
                    {

                    });
                }
                return true;
            }
        }

        //returns the localized name of the achievement
        public string getLocalizedName()
        {
            // name is passed as the lookup key, e.g. "Yatzy" or "Kleine Strasse".
            return LocaleManager.instance.getTranslation(name);
        }
    }




    public sealed class YatzyInAThrowAchievement : ThrowAchievement
    {
        public YatzyInAThrowAchievement() : base("ACHIEVEMENT_ID_YATZY_IN_A_THROW", "Yatzy")
        {

        }

        public override bool isFullFilled(int[] hitsOfAkind, int attempts, int keptDice)
        {
            if (keptDice != 0)
            {
                return false; //no Yatzy if dice were kept
            }
            // True as soon as any slot holds exactly 5.
            foreach (int x in hitsOfAkind)
            {
                if (x == 5)
                {
                    return true;
                }
            }
            return false;
        }

    }

    public sealed class StapleDriverAchievement : ThrowAchievement
    {
        public StapleDriverAchievement() : base("ACHIEVEMENT_ID_STAPLE_DRIVER", "Hochstapler")
        {

        }

        public override bool isFullFilled(int[] hitsOfAkind, int attempts, int keptDice)
        {
            // Always fulfilled, so every testAndReport call on this instance cheers and, where
            // allowed, reports.
            return true;
        }

    }


    public sealed class StraightInAThrowAchievement : ThrowAchievement
    {
        private int straights;

        /// <summary>
        /// Private so instances come only from small() and large(), which fix the run length at 4
        /// or 5.
        /// </summary>
        private StraightInAThrowAchievement(string id, string name, int straights) : base(id, name)
        {
            this.straights = straights;
        }

        static public StraightInAThrowAchievement small()
        {
            return new StraightInAThrowAchievement("ACHIEVEMENT_ID_SMALL_STRAIGHT_IN_A_THROW", "Kleine Strasse", 4);
        }

        static public StraightInAThrowAchievement large()
        {
            return new StraightInAThrowAchievement("ACHIEVEMENT_ID_LARGE_STRAIGHT_IN_A_THROW", "Große Strasse", 5);
        }

        public override bool isFullFilled(int[] hitsOfAKind, int attempts, int keptDice)
        {
            if (keptDice != 0)
            {
                return false;//no Straight if dice were kept
            }
            int straight = 0;
            // Counts consecutive slots with at least one hit and resets on an empty slot. Example:
            // counts {1,1,1,1,0,1} reach 4 at slot 3, so small() succeeds, while large() resets at
            // slot 4 and fails.
            for (int i = 0; i < hitsOfAKind.Length; i++)
            {
                if (hitsOfAKind[i] >= 1)
                {
                    straight++;
                    if (straight == straights)
                    {
                        return true;
                    }
                }
                else
                {
                    straight = 0;
                }
            }
            return false;
        }

    }
}

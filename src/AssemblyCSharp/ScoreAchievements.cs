/*
 * Concrete achievements checked against one scored category: each takes the category's score and a
 * per-slot count array and appends itself to the caller's list when its condition holds. The
 * singles variants each watch one slot of hitsOfAKind for a count of exactly 5 with a nonzero
 * score, and the four- and three-of-a-kind ones only need a nonzero score. The full house and
 * Yatzy ones also forward the same arguments to a private follow-up achievement, so one call can
 * add two entries. None of them clear or deduplicate the list.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class TutorialFinishedAchievement : Achievement
    {

        public TutorialFinishedAchievement() : base("ACHIEVEMENT_ID_TUTORIAL_FINISHED") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
       {
           // Added on every call, with score and hitsOfAKind ignored.
           achievements.Add(this);
       }
    }

    public class SinglesOneAchievement : Achievement
    {

        public SinglesOneAchievement() : base("ACHIEVEMENT_ID_SINGLES_ONE") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
       {
           // Needs a nonzero score and a count of exactly 5 in slot 0, so a count of 4 there does
           // not qualify; the other singles classes repeat this with slots 1 to 5.
           if (score != 0 && hitsOfAKind[0] == 5)
           {
               achievements.Add(this);
           }
       }
    }

    public class SinglesTwoAchievement : Achievement
    {

        public SinglesTwoAchievement() : base("ACHIEVEMENT_ID_SINGLES_TWO") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
       {
           if (score != 0 && hitsOfAKind[1] == 5)
           {
               achievements.Add(this);
           }
       }
    }

    public class SinglesThreeAchievement : Achievement
    {

        public SinglesThreeAchievement() : base("ACHIEVEMENT_ID_SINGLES_THREE") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
       {
           if (score != 0 && hitsOfAKind[2] == 5)
           {
               achievements.Add(this);
           }
       }
    }

    public class SinglesFourAchievement : Achievement
    {

        public SinglesFourAchievement() : base("ACHIEVEMENT_ID_SINGLES_FOUR") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
       {
           if (score != 0 && hitsOfAKind[3] == 5)
           {
               achievements.Add(this);
           }
       }
    }

    public class SinglesFivesAchievement : Achievement
    {

        public SinglesFivesAchievement() : base("ACHIEVEMENT_ID_SINGLES_FIVES") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
        {
            if (score != 0 && hitsOfAKind[4] == 5)
            {
                achievements.Add(this);
            }
        }
    }

    public class SinglesSixesAchievement : Achievement
    {

        public SinglesSixesAchievement() : base("ACHIEVEMENT_ID_SINGLES_SIXES") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
       {
           if (score != 0 && hitsOfAKind[5] == 5)
           {
               achievements.Add(this);
           }
       }
    }

    public class AKindOf4Achievements : Achievement
    {

        public AKindOf4Achievements() : base("ACHIEVEMENT_ID_FOUR_OF_A_KIND") {
           
        }

        /// <summary>
        /// Relies only on score; hitsOfAKind is not read here or in the three-of-a-kind check.
        /// </summary>
        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
        {
            // A nonzero score means four dice of a kind.
            if (score != 0)
            {
                achievements.Add(this);
            }
        }
    }

    public class AKindOf3Achievements : Achievement
    {

        public AKindOf3Achievements() : base("ACHIEVEMENT_ID_THREE_OF_A_KIND") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
        {
            // A nonzero score means three dice of a kind.
            if (score != 0)
            {
                achievements.Add(this);
            }
        }
    }

    public class FullHouseAchievements : Achievement
    {
        /// <summary>
        /// One nested instance per FullHouseAchievements, consulted on every call.
        /// </summary>
        private ReallyFullHouseAchievement reallyFullHouseAchievement = new ReallyFullHouseAchievement();

        public FullHouseAchievements() : base("ACHIEVEMENT_ID_FULL_HOUSE") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
        {
            if (score != 0)
            {
                achievements.Add(this);
            }
            // Runs whether or not score is zero, so the nested check is independent of the full
            // house outcome.
            reallyFullHouseAchievement.fillUnlockedAchievements(achievements, score, hitsOfAKind);
        }
    }

    internal class ReallyFullHouseAchievement : Achievement
    {

        public ReallyFullHouseAchievement() : base("ACHIEVEMENT_ID_REALLY_FULL_HOUSE") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
        {
            // Ignores score: matches only when slot 4 holds exactly 2 and slot 5 exactly 3, e.g.
            // counts {0,0,0,0,2,3}.
            if (hitsOfAKind[4] == 2 && hitsOfAKind[5] == 3)
            {
                achievements.Add(this);
            }
        }
    }

    public class YatzyAchievement : Achievement
    {
        private YatzyOf6esAchievement yatzyOf6esAchievement = new YatzyOf6esAchievement();

        public YatzyAchievement() : base("ACHIEVEMENT_ID_YATZY") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
        {
            if (score != 0)
            {
                achievements.Add(this);
            }
            // Same pattern as the full house: the sixes check runs on every call and applies its
            // own score test.
            yatzyOf6esAchievement.fillUnlockedAchievements(achievements, score, hitsOfAKind);
        }
    }

    internal class YatzyOf6esAchievement : Achievement
    {

        public YatzyOf6esAchievement() : base("ACHIEVEMENT_ID_YATZY_OF_SIXES") {
           
        }

        public override void fillUnlockedAchievements(List<Achievement> achievements, int score, int[] hitsOfAKind)
        {
            // Uses >= 5 rather than == 5, so any count of five or more in slot 5 qualifies,
            // provided score is nonzero.
            if (score != 0 && hitsOfAKind[5] >= 5)
            {
                achievements.Add(this);
            }
        }
    }
  
}

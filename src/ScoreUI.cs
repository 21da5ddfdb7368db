/*
 * Draws each player's score sheet with immediate-mode GUI and handles picking, clearing and
 * receiving scores. initNewGame must run first: it builds fourteen ScoreElement rows per player,
 * with the bonus at index 6, and OnGUI lays them out as two columns of seven. Picking a row fills
 * it through its scoring delegate, rechecks the bonus, sends the pick and ends the turn.
 * takeScoreByRemoteEvent applies the same kind of pick arriving from the network. The per-player
 * counts in allCountedScores and the bonus flags decide when allScoresCounted lets the game end,
 * and endGame pays coins, reports the score and leaves any network room.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.multiplayer;
using Assets.Scripts.sounds;
using AssemblyCSharp;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public class ScoreUI : MonoBehaviour {

    public Font font;

    public bool isShowing;
    public ParticleSystem achievementFirework;
    public GameObject balloons;
    public GameObject ninja;
    private GUILayoutOption[] buttonLayoutOptions;
    private GUILayoutOption[] exitButtonLayoutOptions, clearButtonLayoutOptions;

    private Rect scorePanelRect;
    /// <summary>
    /// Signature of the scoring functions: they get the row's fixed roll value (or -1) and the
    /// row's own ScoreResult, fill it and return it.
    /// </summary>
    private delegate ScoreResult CalcScore(int roll, ScoreResult res);

    /// <summary>
    /// One bonus row per player, indexed by player. The same objects are also in that player's list
    /// in allScoreElements, so both lists see the same row.
    /// </summary>
    List<ScoreElement> bonusElements = new List<ScoreElement>();

    public static ScoreUI instance;

    /// <summary>
    /// Per player, how many rows have been counted. The inc and dec methods change it, and
    /// allScoresCounted compares it with the row count.
    /// </summary>
    private int[] allCountedScores;

    private GUIStyle defaultScoreStyle = new GUIStyle();

    public GameObject endScoreSprite;

    public Text finalScoreText;

    public Color defaultTextColor = Color.black;
    private Text scoreDiffLabel;
    private Text playerNameInCurrentScore;
    private Image leadingIcon;
    private Image currentTurnIcon;

    public bool IsShowing {
        get { return isShowing; }
    }

    /// <summary>
    /// One row of a player's sheet. Its ScoreResult object is reused: the preview from computeScore
    /// and the taken value live in the same object, and scoreSet tells which of the two it
    /// currently holds.
    /// </summary>
    private class ScoreElement {

        private ScoreResult score = new ScoreResult();

        public string name;

        /// <summary>
        /// -1 means the scoring function gets no fixed value. Otherwise it is the number the row is
        /// scored for, such as a face value.
        /// </summary>
        private int singleRollValue = -1;

        private CalcScore callback;

        private bool scoreSet;

        private GUIStyle style = new GUIStyle();

        private ScoreUI scoreUI;

        private Achievement achievements;

        private string eventID;

        /// <summary>
        /// Rows without achievements, such as the straights and chance, chain to the full
        /// constructor with none.
        /// </summary>
        public ScoreElement(ScoreUI scoreUI, string eventID, string name, int singleRollValue, CalcScore callback, Font font)
            : this(scoreUI, eventID, name, singleRollValue, callback, null, font) {

        }

        public ScoreElement(ScoreUI scoreUI, string eventID, string name, int singleRollValue, CalcScore callback, Achievement achievements, Font font) {
            this.scoreUI = scoreUI;
            this.eventID = eventID;
            this.name = name;
            this.singleRollValue = singleRollValue;
            this.callback = callback;
            this.achievements = achievements;

            initStyle(font);
        }

        /// <summary>
        /// For rows scored without a fixed value, such as full house, Yatzy and the bonus.
        /// singleRollValue becomes -1.
        /// </summary>
        public ScoreElement(ScoreUI scoreUI, string eventID, string name, CalcScore callback, Achievement achievements, Font font) {
            this.eventID = eventID;
            this.scoreUI = scoreUI;
            this.name = name;
            this.singleRollValue = -1;
            this.callback = callback;
            this.achievements = achievements;
            initStyle(font);
        }

        private void initStyle(Font font) {
            style.normal.textColor = Color.green;
            style.fontSize = 50;
            style.font = font;
            style.alignment = TextAnchor.MiddleCenter;
        }

        public void clearScore() {
            // Only the flag is reset. CurrentScore keeps its old number, but getSetScore and the
            // GUI treat the row as empty again.
            scoreSet = false;
        }

        public string getEventID() {
            return eventID;
        }

        public void takeDiceRollAsScore(bool send = true) {
            // A row can be taken once. A second call on a set row changes nothing except
            // forbidding further picks.
            if (scoreSet) {
                Game.Instance.pickScoreAllowed = false;
                return;
            }

            SoundManager.playEffect("takeScore");

            // The callback fills score in place, and power-ups adjust that same object. The
            // adjusted CurrentScore is what gets added to the game total.
            Game.Instance.applyPowerScorePowerUps(callback(singleRollValue, score));
            Game.Instance.addScore(score.CurrentScore);
            scoreSet = true;

            scoreUI.setScoreUIVisible(false);

            if (achievements != null) {

                List<Achievement> unlocked = new List<Achievement>();
                achievements.fillUnlockedAchievements(unlocked, score.CurrentScore, Game.Instance.hitsOfAKind);

                // However many achievements unlock, the firework starts only once, for the first,
                // and each one is reported.
                for (int i = 0; i < unlocked.Count; i++) {
                    if (i == 0) {
                        scoreUI.startAchievementUnlockedAnimation();
                    }
                    unlocked[i].reportAchievement();
                }
            }
            calcLabelColor();

            GameEventsManager.addScoreEvent(getEventID(), score.CurrentScore);

            // Taking a score in the preset tutorial moves it to step 5. In any other mode it ends
            // the tutorial.
            if (Game.Instance.getCurrentGameMode() == Game.GameMode.PRESET_TUTORIAL) {
                TutorialController.nextTutorialStep(5);
            } else {
                TutorialController.endTutorial();
            }
            Game.Instance.pickScoreAllowed = false;
        }

        public ScoreResult getScore() {
            return score;
        }

        private void calcLabelColor() {
            // Maps the share of the maximum onto the text colour. The first channel falls and the
            // second rises with the score, so 30 of 30 gives (0, 1, 0), pure green, and 0 of 30
            // gives pure red.
            float red = 1.0f / score.MaxScore * score.CurrentScore;
            float green = 1.0f / score.MaxScore * (score.MaxScore - score.CurrentScore);
            style.normal.textColor = new Color(green, red, 0);
        }

        public GUIStyle getLabelStyle() {
            return style;
        }

        public void setRemoteScore(ScoreResult res) {
            // Copies the values instead of keeping res, so the caller's object stays separate from
            // this row.
            score.MaxScore = res.MaxScore;
            score.CurrentScore = res.CurrentScore;
            scoreSet = true;
            calcLabelColor();
        }

        public bool isScoreSet() {
            return scoreSet;
        }

        public string getTranslatedName() {
            return LocaleManager.instance.getTranslation(name);
        }

        public int computeScore() {
            // Fills the row's score object and applies power-ups without setting the row; the
            // result is the preview shown on the button. Callers use it only on unset rows,
            // because on a set row it would overwrite the stored value.
            callback.Invoke(singleRollValue, score);
            Game.Instance.applyPowerScorePowerUps(score);
            return score.CurrentScore;
        }

        public int getMaxScore() {
            return score.MaxScore;
        }

        public string getScoreString() {
            return "" + score.CurrentScore;
        }

        public int getSetScore() {
            // Unset rows count as 0 even if a preview left a number in score. This keeps previews
            // out of the bonus sum.
            if (!isScoreSet()) {
                return 0;
            }
            return score.CurrentScore;
        }
    }

    /// <summary>
    /// Indexed by player, then by row in the order initNewGame adds them. OnGUI and
    /// getCurrentBonusScore rely on that order.
    /// </summary>
    List<List<ScoreElement>> allScoreElements = new List<List<ScoreElement>>();

    /// <summary>
    /// Applies an opponent's pick to the current player's sheet and returns the points gained,
    /// including the bonus, set and counted once, if it became due. An unknown event ID sets no
    /// row but the bonus is still checked.
    /// </summary>
    internal int takeScoreByRemoteEvent(string eventID, ScoreResult res) {
        int total = res.CurrentScore;
        List<ScoreElement> currentScoreList = getScoreElementsForCurrentPlayer();

        foreach (ScoreElement e in currentScoreList) {
            // Only the first row with a matching ID is set.
            if (e.getEventID() == eventID) {
                e.setRemoteScore(res);
                break;
            }
        }
        ScoreElement bonusElement = getBonusElementForCurrentPlayer();
        // The bonus is judged on this player's sheet after the remote row has been applied. A pick
        // that lifts the upper rows to 63 therefore also grants the bonus here.
        if (!bonusElement.isScoreSet() && bonusElement.computeScore() > 0) {

            ScoreResult bonusResult = new ScoreResult();
            bonusResult.CurrentScore = bonusElement.computeScore();
            bonusResult.MaxScore = bonusElement.getMaxScore();
            bonusElement.setRemoteScore(bonusResult);
            // A newly set bonus adds one to the player's counted rows, which allScoresCounted
            // expects when the bonus is set.
            incScoreCountedForPlayer(Game.Instance.getCurrentPlayerIndex());
            balloons.SetActive(true);
            total += bonusResult.CurrentScore;
        }
        return total;
    }

    public void Awake() {
        instance = this;
        // Header widgets are looked up by scene object name. If any named object is absent, the
        // lookup throws a NullReferenceException.
        playerNameInCurrentScore = GameObject.Find("PlayerNameInCurrentScore").GetComponent<Text>();
        scoreDiffLabel = GameObject.Find("ScoreDiffLabel").GetComponent<Text>();
        leadingIcon = GameObject.Find("leadingIcon").GetComponent<Image>();
        currentTurnIcon = GameObject.Find("currentTurnIcon").GetComponent<Image>();
    }

    private float rx, ry;
    private float closedTime;

    public void Start() {
        closedTime = Time.time;
        // Scale factors from a 1920x1080 layout to the real screen, so a 960x540 screen gives 0.5
        // for both. OnGUI puts them into GUI.matrix, so scorePanelRect and all layout sizes are in
        // that reference space.
        rx = Screen.width / 1920f;
        ry = Screen.height / 1080f;
        // The object starts active only if isShowing was set beforehand, for example in the
        // inspector.
        gameObject.SetActive(isShowing);

        scorePanelRect = new Rect(400, 200, 1100, 750);

        int buttonHeight = 80;
        buttonLayoutOptions
            = new GUILayoutOption[]{
            GUILayout.MinWidth(150),
            GUILayout.MaxWidth(150),
            GUILayout.MaxHeight(buttonHeight),
            GUILayout.MinHeight(buttonHeight)
        };
        clearButtonLayoutOptions = new GUILayoutOption[]{
            GUILayout.MinWidth(70),
            GUILayout.MaxWidth(50),
            GUILayout.MaxHeight(90),
            GUILayout.MinHeight(90)
        };

        exitButtonLayoutOptions = new GUILayoutOption[]{
            GUILayout.MinWidth(500),
            GUILayout.MaxWidth(500),
            GUILayout.MaxHeight(90),
            GUILayout.MinHeight(90)
        };
        defaultScoreStyle.normal.textColor = defaultTextColor;
        defaultScoreStyle.fontSize = 50;
        defaultScoreStyle.font = font;
        defaultScoreStyle.alignment = TextAnchor.MiddleLeft;
    }

    /// <summary>
    /// Builds one sheet of fourteen rows per player and sizes the counters to the player count.
    /// allScoreElements and bonusElements are appended to, not replaced, so player indices line up
    /// only when both start empty.
    /// </summary>
    public void initNewGame() {
        allCountedScores = new int[Game.Instance.getPlayerCount()];
        for (int i = 0; i < Game.Instance.getPlayerCount(); i++) {

            List<ScoreElement> scoreElements = new List<ScoreElement>();

            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_ONES, "Einser", 1,
                Game.getCurrentRollScoreAsSingle, new SinglesOneAchievement(), font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_TWOS, "Zweier", 2,
                Game.getCurrentRollScoreAsSingle, new SinglesTwoAchievement(), font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_THREES, "Dreier", 3,
                Game.getCurrentRollScoreAsSingle, new SinglesThreeAchievement(), font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_FOURS, "Vierer", 4,
                Game.getCurrentRollScoreAsSingle, new SinglesFourAchievement(), font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_FIVES, "Fünfer", 5,
                Game.getCurrentRollScoreAsSingle, new SinglesFivesAchievement(), font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_SIXES, "Sechser", 6,
                Game.getCurrentRollScoreAsSingle, new SinglesSixesAchievement(), font));

            // The bonus row is placed right after the six single-number rows that
            // getCurrentBonusScore sums.
            ScoreElement bonus = new ScoreElement(this, GameEventsManager.TOTAL_NUMBER_OF_BONUS, "Bonus", getCurrentBonusScore, null, font);
            bonusElements.Add(bonus);

            scoreElements.Add(bonus);

            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_THREE_OF_A_KIND, "Dreierpasch", 3,
                Game.getCurrentRollScoreOfAKind, new AKindOf3Achievements(), font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_FOUR_OF_A_KIND, "Viererpasch", 4,
                Game.getCurrentRollScoreOfAKind, new AKindOf4Achievements(), font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.TOTAL_NUMBER_OF_FULL_HOUSES, "Full House",
                Game.getCurrentRollScoreAsFullHouse, new FullHouseAchievements(), font));
            // The small and large straight rows pass 4 and 5 as their fixed value to the same
            // straight scorer.
            scoreElements.Add(new ScoreElement(this, GameEventsManager.TOTAL_NUMBER_OF_SMALL_STRAIGHTS, "Kleine Strasse", 4,
                Game.getCurrentRollScoreAsStraight, font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.TOTAL_NUMBER_OF_LARGE_STRAIGHTS, "Große Strasse", 5,
                Game.getCurrentRollScoreAsStraight, font));
            scoreElements.Add(new ScoreElement(this, GameEventsManager.TOTAL_NUMBER_OF_YATZY, "Yatzy",
                Game.getCurrentRollScoreAsYatzy, new YatzyAchievement(), font));
            // Chance reuses the of-a-kind scorer with a fixed value of 1.
            scoreElements.Add(new ScoreElement(this, GameEventsManager.POINTS_WITH_CHANCE, "Chance", 1,
                Game.getCurrentRollScoreOfAKind, font));

            allScoreElements.Add(scoreElements);
        }
    }

    internal float getClosedTime() {
        return closedTime;
    }

    public void startAchievementUnlockedAnimation() {
        // Rewinding to 0 restarts the firework even if it is still playing from an earlier unlock.
        achievementFirework.time = 0;
        achievementFirework.Play();
    }

    private ScoreElement getBonusElementForCurrentPlayer() {
        return bonusElements[Game.Instance.getCurrentPlayerIndex()];
    }

    private List<ScoreElement> getScoreElementsForCurrentPlayer() {
        return allScoreElements[Game.Instance.getCurrentPlayerIndex()];
    }

    public void incScoreCountedForPlayer(int index) {
        // There is no bounds check. The index must be below the player count given to initNewGame.
        allCountedScores[index]++;
    }

    public void decScoreCountedForPlayer(int index) {
        allCountedScores[index]--;
    }

    /// <summary>
    /// If the set single-number rows (indices 0 to 5) sum to at least 63, the bonus is 35,
    /// otherwise 0. Three of each face gives 3+6+9+12+15+18 = 63, which earns it. The roll value is
    /// ignored.
    /// </summary>
    private ScoreResult getCurrentBonusScore(int unused, ScoreResult res) {
        int upperScores = 0;
        List<ScoreElement> scores = getScoreElementsForCurrentPlayer();
        for (int i = 0; i < 6; i++) {
            ScoreElement e = scores[i];
            upperScores += e.getSetScore();
        }
        res.CurrentScore = (upperScores >= 63) ? 35 : 0;
        res.MaxScore = 35;
        return res;
    }

    public void ToggleUIScore() {
        setScoreUIVisible(!isShowing);
    }

    public void endGame() {
        // Ends the game for the local player: sends a surrender if connected, closes the sheet,
        // pays coins and shows the final score.
        Game.Instance.sendMessageIfConnected(new SurrenderGameMessage(), true, false);
        setScoreUIVisible(false);

        int score = Game.Instance.ScoreForLocalPlayer;
        // One coin per full 100 points, so 250 points give 2 coins.
        int coins = score / 100;
        StoreAssets.addCoins(coins);

        // Scores and achievement progress go to the social platform only for an authenticated user
        // outside multiplayer.
        if (Social.localUser.authenticated && !Game.isMultiPlayer()) {
            if (score > 0) {
                Social.ReportScore(score, getCurrentLeaderBoardID(), (success) => {
                });
            }

            // report achievement
            if (score >= 100) {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_100_POINTS", 100.0, (success) => {
                });
            }
        }
        GameEventsManager.incrementEventByOne(GameEventsManager.TOTAL_NUMBER_OF_GAMES); // played games
        GameEventsManager.incrementEvent(GameEventsManager.TOTAL_NUMBER_OF_POINTS_SCORED, score); // total score

        finalScoreText.text = "Game Over\n\n" + score + " " + LocaleManager.instance.getTranslation("Punkte");
        endScoreSprite.SetActive(true);

        // leave room
        if (NetworkConnectionController.enabled) {
            PlayGamesPlatform.Instance.RealTime.LeaveRoom();
            NetworkConnectionController.enabled = false; // prevent further message handling and sending
        }

        // After this, lookups through ScoreUI.instance get null.
        instance = null;
    }

    public static string getCurrentLeaderBoardID() {
        return Game.getPresetGameMode().Equals(Game.GameMode.MultiPlayerZeroRandom) ? "YOUR_LEADERBOARD_ID_MULTIPLAYER" : "YOUR_LEADERBOARD_ID_SINGLEPLAYER";
    }

    public bool allScoresCounted() {
        // Returns true when every player has counted all fourteen rows, or thirteen if their bonus
        // is unset. A player with 13 counts passes without the bonus but needs 14 once it is set.
        for (int i = 0; i < Game.Instance.getPlayerCount(); i++) {
            List<ScoreElement> scoreElements = allScoreElements[i];
            int scoreCounted = allCountedScores[i];
            int expected = scoreElements.Count;
            if (!bonusElements[i].isScoreSet()) {
                expected--; // bonus score can stay unset
            }
            bool counted = scoreCounted >= expected;
            if (!counted) {
                return false;
            }
        }
        return true;
    }

    private int currentScorePlayerIndex;

    public void setScorePlayerIndexToCurrent() {
        currentScorePlayerIndex = Game.Instance.getCurrentPlayerIndex();
    }

    public int getScorePlayerIndex() {
        return currentScorePlayerIndex;
    }

    public void ShowNextPlayerScore() {
        // Changes only which sheet is displayed. With 3 players, index 2 wraps to 0.
        currentScorePlayerIndex++;
        currentScorePlayerIndex = currentScorePlayerIndex % Game.Instance.getPlayerCount();
    }

    public void OnGUI() {
        // Draws the header widgets first, then the shown player's sheet, then the end and continue
        // buttons.
        if (playerNameInCurrentScore) {
            playerNameInCurrentScore.text = Game.Instance.getPlayerName(currentScorePlayerIndex);
            int leadingPlayer = Game.Instance.getCurrentLeadingPlayerIndex();
            leadingIcon.enabled = playerNameInCurrentScore.text.Equals(Game.Instance.getCurrentLeadingPlayerName());
            currentTurnIcon.enabled = currentScorePlayerIndex == Game.Instance.getCurrentPlayerIndex();

            // The leader's lead over the shown player. Leader 120 and shown 100 gives 20,
            // displayed as "-20". A negative difference already carries its minus sign, and 0
            // hides the label.
            int scoreDiff = Game.Instance.getScore(leadingPlayer) - Game.Instance.getScore(currentScorePlayerIndex);
            scoreDiffLabel.enabled = (scoreDiff != 0);
            if (scoreDiff > 0) {
                scoreDiffLabel.text = "-" + scoreDiff;
            } else if (scoreDiff < 0) {
                scoreDiffLabel.text = "" + scoreDiff;
            }
        }

        // Scales everything drawn after this from the 1920x1080 layout to the screen.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        List<ScoreElement> scores = allScoreElements[currentScorePlayerIndex];
        ScoreElement bonusScore = bonusElements[currentScorePlayerIndex];
        if (scores.Count == 0)
            return;

        GUILayout.BeginArea(scorePanelRect);
        GUILayout.BeginHorizontal();
        // Each pass of row draws one column: 0 draws rows 0 to 6 (singles and bonus), and 1 draws
        // rows 7 to 13. The sheet must hold 14 rows or scores[i] throws.
        for (int row = 0; row < 2; row++) {
            if (row == 1) {
                GUILayout.FlexibleSpace();
            }
            GUILayout.BeginVertical();
            int from = row * 7;
            int to = from + 7;
            for (int i = from; i < to; i++) {
                GUILayout.FlexibleSpace();
                ScoreElement s = scores[i];
                GUILayout.BeginHorizontal();

                GUIStyle style = s.getLabelStyle();
                // These change the shared GUI skin. The buttons and labels drawn afterwards,
                // including the end buttons, use the settings from the last row styled.
                GUI.skin.button.fontSize = style.fontSize;
                GUI.skin.button.font = font;
                GUI.skin.button.normal.textColor = defaultTextColor;
                GUI.skin.button.alignment = style.alignment;

                GUI.skin.label.fontSize = style.fontSize;
                GUI.skin.label.normal.textColor = defaultTextColor;
                GUI.skin.label.alignment = style.alignment;

                IPowerUp powerUp = Game.Instance.getPowerUp(PowerUpController.CLEAR_SCORE);
                bool isCurrent = currentScorePlayerIndex == Game.Instance.getCurrentPlayerIndex();
                // The X button appears only on the player's own set rows, never on the bonus,
                // while the clear power-up still has charges. Clearing lowers the counted total
                // so the game cannot end too early.
                if (isCurrent && s.isScoreSet() && powerUp != null && s != bonusScore && powerUp.containsCharges()) {
                    if (GUILayout.Button("X", clearButtonLayoutOptions)) {
                        s.clearScore();
                        powerUp.consumedCharge();
                        decScoreCountedForPlayer(Game.Instance.getCurrentPlayerIndex());
                    }
                }
                GUILayout.Label(s.getTranslatedName(), defaultScoreStyle);
                // A score button appears only on the viewer's own unset, non-bonus row, and only
                // while picking is allowed, no die is rolling and it is this device's turn. Its
                // text is the preview from computeScore.
                if (isCurrent && !s.isScoreSet() && Game.Instance.pickScoreAllowed && s != bonusScore && !Dice.rolling && Game.Instance.isMyTurn()) {
                    if (GUILayout.Button("" + s.computeScore(), buttonLayoutOptions)) {
                        s.takeDiceRollAsScore();

                        // The bonus is rechecked right after the pick, so the row that lifts the
                        // upper total to 63 earns it on the same turn.
                        if (!bonusScore.isScoreSet() && bonusScore.computeScore() > 0) {
                            bonusScore.takeDiceRollAsScore(false);
                            balloons.SetActive(true);
                        }

                        // Sends the row's ScoreResult and event ID, the same pair that
                        // takeScoreByRemoteEvent takes.
                        Game.Instance.sendMessageIfConnected(new EndTurnMessage(s.getScore(), s.getEventID()));

                        Game.Instance.endPlayersTurn();
                        TwirlAnimation.startAnimation();
                        // The game ends only when all rows are counted and no clear charge is
                        // left, because a charge could still reopen a row.
                        if (allScoresCounted() && !Game.Instance.hasClearScoreCharge()) {
                            endGame();
                        }
                    }
                } else if (s.isScoreSet()) {
                    GUILayout.Label(s.getScoreString(), style, buttonLayoutOptions);
                } else {
                    // Unset rows that can't be picked right now show 0.
                    GUILayout.Label(0 + "", buttonLayoutOptions);
                }
                GUILayout.EndHorizontal();
            }
            GUILayout.EndVertical();
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginVertical();
        GUILayout.Space(25);
        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // The first button ends the game at once. The second only hides the sheet.
        if (GUILayout.Button(LocaleManager.instance.getTranslation("Spiel Beenden"), exitButtonLayoutOptions)) {
            endGame();
        } else if (GUILayout.Button(LocaleManager.instance.getTranslation("Weiter"), exitButtonLayoutOptions)) {
            setScoreUIVisible(false);
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    public void setScoreUIVisible(bool visible) {
        // Ignored while dice are rolling. Otherwise each call resets the shown sheet to the
        // current player and, when hiding, records the time in closedTime.
        if (Dice.rolling) {
            return;
        }

        isShowing = visible;
        TutorialController.nextTutorialStep(4);

        currentScorePlayerIndex = Game.Instance.getCurrentPlayerIndex();

        gameObject.SetActive(visible);

        if (!visible) {
            closedTime = Time.time;
        }
    }
}

/// <summary>
/// Holds one score row's current and maximum points as a pair of settable values.
/// </summary>
public class ScoreResult {

    private int currentScore;
    private int maxScore;

    public int CurrentScore {
        get { return currentScore; }
        set { currentScore = value; }
    }

    public int MaxScore {
        get { return maxScore; }
        set { maxScore = value; }
    }
}

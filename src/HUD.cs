/*
 * Draws the in-game HUD: status text, attempt icons, the power-up panel and two labels made from
 * one prefab. Awake publishes the instance and sets the frame rate. Start finds the attempt icons
 * by name and creates the labels. OnGUI refreshes the text and icons from Game on every GUI event.
 */
using UnityEngine;
using UnityEngine.UI;


public class HUD : MonoBehaviour
{
    public ScoreUI scoreUI;

    public GameObject powerUpUI;
    private Image[] attempt;

    public Text instructionLabel;
    private Text messageLabel;

    public static HUD instance;

    // Use this for initialization
    public void Awake()
    {
        instance = this;
        Application.targetFrameRate = FPSCalc.TARGET_FPS;
    }

    private GameObject yourTurnLabel;
    private GameObject enemyScoreLabel;

    // Use this for initialization
    public void Start()
    {
        attempt = new Image[3];
        for (int i = 0; i < attempt.Length; i++)
        {
            // Expects scene objects named UI_Attempt0, UI_Attempt1 and UI_Attempt2, each with an
            // Image component.
            attempt[i] = GameObject.Find("UI_Attempt" + i).GetComponent<Image>();
        }

        // The power-up panel is visible only in single-player mode.
        powerUpUI.SetActive(Game.getPresetGameMode() == GAME_MODE.SINGLE_PLAYER);

        Object prefab = Resources.Load("YourTurn");

        yourTurnLabel = (GameObject)Instantiate(prefab);
        yourTurnLabel.transform.SetParent(transform);
        yourTurnLabel.transform.localPosition = Vector3.zero;
        yourTurnLabel.SetActive(false);

        enemyScoreLabel = (GameObject)Instantiate(prefab);
        enemyScoreLabel.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        // SetParent with false keeps the 0.6 scale as local scale, so this label is drawn smaller
        // and 50 units below the centred turn label.
        enemyScoreLabel.transform.SetParent(transform, false);
        enemyScoreLabel.transform.localPosition = new Vector3(0.0f, -50.0f, 0.0f);
        enemyScoreLabel.SetActive(false);

        messageLabel = enemyScoreLabel.GetComponent<Text>();
    }

    public void OnGUI()
    {
        if (instructionLabel)
        {
            instructionLabel.text = Game.Instance.getStatusText();
        }

        for (int i = 0; i < attempt.Length; i++)
        {
            // An icon stays visible while its index is at least the attempt count; with attempts =
            // 1, icon 0 hides and icons 1 and 2 stay.
            attempt[i].enabled = i >= Game.Instance.attempts;
        }
    }

    public void setYourTurn(int enemyScore, string scoreName)
    {
        yourTurnLabel.SetActive(true);

        // Shows the translated score name and the enemy score, for example "Score: 120".
        setMessageText(LocaleManager.instance.getTranslation(scoreName) + ": " + enemyScore);
    }

    public void setMessageText(string message)
    {
        messageLabel.text = message;
        enemyScoreLabel.SetActive(true);
    }
}

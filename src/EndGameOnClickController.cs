/*
 * When the end panel is enabled, shows stars by the local player's score, names the leader only in
 * multiplayer, and locks the roll button.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameOnClickController : MonoBehaviour
{

    public GameObject startLeft;
    public GameObject startRight;
    public GameObject smallStars;
    public GameObject finalStar;

    public Text playerNameText;

    public Button rollButton;

    public GameObject endingGlammer;

    void OnEnable()
    {
        int score = Game.Instance.ScoreForLocalPlayer;
        // Thresholds stack: a score of 210 shows both side stars and the small stars, but not the
        // final star, which needs 270.
        startLeft.SetActive(score >= 100);
        startRight.SetActive(score >= 100);
        smallStars.SetActive(score >= 200);
        finalStar.SetActive(score >= 270);
        if (Game.isMultiPlayer())
        {
            playerNameText.enabled = true;
            playerNameText.text = LocaleManager.instance.getTranslation("Gewinner: ") + Game.Instance.getCurrentLeadingPlayerName();
        } else
        {
            playerNameText.enabled = false;
        }
        rollButton.interactable = false;
        endingGlammer.SetActive(true);
    }
}

using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Walks a new player through the first game; the step is kept in PlayerPrefs and its hint shown
/// in the Text on this object.
/// </summary>
public class TutorialController : MonoBehaviour
{
	private const string STEP_KEY = "tutorialStep";
	// Stored as the step once the tutorial is over; above 0, so it is not started again.
	private const int FINISHED = 1000;

	// Hint per step, as translation keys; step 0 and steps past the last show nothing.
	private static readonly string[] hints = {
		string.Empty,
		"Würfeln Sie um zu beginnen",
		"Behalten Sie passende Würfel",
		"würfeln sie weiter um das Ergebnis verbessern",
		"Wählen Sie jede Kombination einmal"
	};

	private Text text;

	public static int getCurrentStep ()
	{
		return PlayerPrefs.GetInt (STEP_KEY, 0);
	}

	/// <summary>
	/// Moves to step only from the step before it, so steps are never skipped or repeated.
	/// </summary>
	public static void nextTutorialStep (int step)
	{
		if (getCurrentStep () != step - 1) {
			return;
		}
		PlayerPrefs.SetInt (STEP_KEY, step);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Finishes the tutorial for good; the achievement is reported only the first time.
	/// </summary>
	public static void endTutorial ()
	{
		if (getCurrentStep () == FINISHED) {
			return;
		}
		PlayerPrefs.SetInt (STEP_KEY, FINISHED);
		PlayerPrefs.Save ();
		new TutorialFinishedAchievement ().reportAchievement ();
	}

	void Awake ()
	{
		text = GetComponent<Text> ();
	}

	void Update ()
	{
		int step = getCurrentStep ();
		if (step > 0 && step < hints.Length) {
			text.text = LocaleManager.instance.getTranslation (hints [step]);
		} else {
			text.text = string.Empty;
		}
	}
}

/*
 * Sets up Google Play Games sign-in and keeps an attached Text showing the sign-in state. Start
 * initializes the platform once. Then, if auto-login is enabled and nobody is signed in, it
 * authenticates, and on success refreshes trophy stats and multiplayer invites. The auto-login
 * flag is kept in PlayerPrefs, and OnGUI redraws the label on every GUI pass as either the user
 * name or a sign-in/sign-out caption.
 */
using Assets.Scripts.multiplayer;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using StatsPanel;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GooglePlayLogin : MonoBehaviour
{

    Text text;
    Color authenticated;
    Color not_authenticated;

    public bool showLoginName = true;

    /// <summary>
    /// Static, so platform configuration runs once per process even if several of these components
    /// exist.
    /// </summary>
    static bool init = false;
    public void Awake()
    {
        Application.targetFrameRate = FPSCalc.TARGET_FPS;
    }

    public static bool isAutoLogin()
    {
        // A missing key counts as 1, so auto-login is on until turned off.
        return PlayerPrefs.GetInt("autoLogin", 1) != 0;
    }

    public static void setAutoLogin(bool autoLogin)
    {
        PlayerPrefs.SetInt("autoLogin", autoLogin ? 1 : 0);
        // Saved at once so the choice survives an unexpected exit.
        PlayerPrefs.Save();
    }

    private void initIfNotInit()
    {
        if (!init)
        {
            // Only Android configures and activates Play Games; on other platforms init is still
            // set, so no later attempt is made.
            if (Application.platform == RuntimePlatform.Android)
            {
                PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
                    Builder()
                    .WithInvitationDelegate(
                    YatzyMultiplayerController.invitationDelegate
                    )
                    .Build();
                PlayGamesPlatform.InitializeInstance(config);
                PlayGamesPlatform.DebugLogEnabled = false;
                // Activate the Google Play Games platform
                PlayGamesPlatform.Activate();
            }
            init = true;
        }
    }

    void Start()
    {
        initIfNotInit();
        // Skips authentication when auto-login is off or a user is already signed in.
        if (isAutoLogin() && !Social.localUser.authenticated)
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    ShowTrophy.instance.updateStats();
                    YatzyMultiplayerController.getInstance().refreshInvites();
                    print("Login true");
                }
                else
                {
                    print("Google Login failed");
                }
            });


        text = GetComponent<Text>();

        authenticated = new Color(0.21f, 0.77f, 0.11f, 1f);
        not_authenticated = new Color(0.61f, 0.11f, 0.11f, 1f);
    }

    private void loadStats()
    {
        ((PlayGamesLocalUser)Social.localUser).GetStats((CommonStatusCodes rc, PlayGamesLocalUser.PlayerStats stats) =>
        {
            // Status codes at or below Success are treated as a successful result.
            if (rc <= CommonStatusCodes.Success)
            {
                Debug.Log("It has been " + stats.DaysSinceLastPlayed + " days");
                Debug.Log("session perc: " + stats.SessPercentile);
                Debug.Log("avg session len: " + stats.AvgSessonLength);
            }
            else
            {
                Debug.Log("could not load stats");
            }
        });
    }

    public void OnGUI()
    {
        if (showLoginName)
        {
            // Label mode: green user name when signed in, red localized notice otherwise.
            if (Social.localUser != null && Social.localUser.authenticated)
            {
                text.color = authenticated;
                text.text = "" + Social.localUser.userName;
            }

            else
            {
                text.color = not_authenticated;
                text.text = LocaleManager.instance.getTranslation("nicht angemeldet");
            }
        }
        else
        {
            // Button mode: the caption offers sign-out when signed in and sign-in otherwise, and
            // the colour is left unchanged.
            if (Social.localUser != null && Social.localUser.authenticated)
            {
                text.text = LocaleManager.instance.getTranslation("Abmelden");
            }

            else
            {
                text.text = LocaleManager.instance.getTranslation("Anmelden");
            }
        }

    }
}

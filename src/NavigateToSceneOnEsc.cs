/*
 * On Android, releasing the Escape (back) key steps back: it quits when scenename is "quitgame",
 * otherwise closes a visible score UI, else ends the game when a ScoreUI exists, and only without
 * one loads scenename.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NavigateToSceneOnEsc : MonoBehaviour
{


    public string scenename;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
        {
            // Checked first, so "quitgame" quits even while a score UI is open.
            if (scenename == "quitgame")
            {
                Application.Quit();
            }
            else if (ScoreUI.instance != null && ScoreUI.instance.isShowing)
            {
                ScoreUI.instance.setScoreUIVisible(false);
            }
                
            else if (ScoreUI.instance != null)
            {
                
                ScoreUI.instance.endGame();
            }
            else
            {

                Application.LoadLevel(scenename);
            }
        }
    }
}

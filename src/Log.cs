/*
 * Sends every message to Unity's console and, once an on-screen Text has registered, also appends
 * it there with seconds since startup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Log : MonoBehaviour {
    private Text text;
    private static Log instance = null;

    private void Awake()
    {
        // Only the first instance to wake registers; later ones never fetch a Text.
        if (instance == null)
        {
            Log.instance = this;
            this.text = this.GetComponent<Text>();
        }
    }
    void Start () {
        
    }

    public static void log(string msg)
    {
        if (instance)
        {
            instance.logInstance(msg);
        }
        Debug.Log(msg);
    }

    public void logInstance(string msg) {
        text.text = text.text + Time.realtimeSinceStartup + ": " + msg + "\n";
    }
}

/*
 * Gives each emote button a click handler that hides the emote container, shows the emote through
 * the HUD's EmoteReceiver, and sends it to a connected opponent.
 */
using UnityEngine;
using UnityEngine.UI;

public class SendEmote : MonoBehaviour {

    public GameObject emoteContainer;
    private string spriteName;

    public void setSpriteName(string name)
    {
        spriteName = name;
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            emoteContainer.SetActive(false);
            HUD.instance.GetComponent<EmoteReceiver>().displayEmote(spriteName);
            Game.Instance.sendMessageIfConnected(new Assets.Scripts.multiplayer.EmoteMessage(spriteName), false, false);
        });
    }
}

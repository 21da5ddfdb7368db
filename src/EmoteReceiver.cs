/*
 * Shows an emote picture above this object. A single emote instance is built from a prefab at
 * wake-up, scaled and kept hidden. Each call to displayEmote gives it a sprite and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmoteReceiver : MonoBehaviour {

    private GameObject emote;

    private Sprite[] sprites;

    public float scale = 2f;

    private void Awake() {
        // Only the component is disabled here. The emote instance below is still built.
        if (!NetworkConnectionController.enabled) {
            enabled = false;
        }

        sprites = Resources.LoadAll<Sprite>("emotes/emoteSprites");

        var emotePrefab = Resources.Load("emotes/EmotePrefab");
        emote = (GameObject) Instantiate(emotePrefab);
        emote.SetActive(false);
        emote.transform.SetParent(this.transform);
        emote.transform.localPosition = new Vector3(0, 100, 0);
        emote.transform.localScale = new Vector3(scale, scale, scale);
        RotateDice rotate = emote.AddComponent<RotateDice>();
        FadeIn fadeIn = emote.AddComponent<FadeIn>();
        fadeIn.time = 0.8f;
        rotate.speed = 25f;
        rotate.killAfterS = 2f;
    }

    void OnEnable() {
        if (NetworkConnectionController.enabled) {
            // Applies the scale again, so a value changed while the component was disabled takes
            // effect when it is re-enabled.
            emote.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    private void Update() {
    }
    
    // The Index needs to match the indices of the sprite given in the resources/emotes 
    public void displayEmote(string name) {
        // The number after the first underscore picks the sprite, so "e_2" shows sprites[2]. A
        // name without an underscore, or without a number after it, throws.
        int index = int.Parse(name.Split('_')[1]);
        emote.GetComponent<Image>().sprite = sprites[index];
        emote.SetActive(true);
    }
}

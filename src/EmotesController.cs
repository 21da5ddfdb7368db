/*
 * Builds a grid of emote buttons under this object at start, one per sprite, and gives each button
 * its sprite name and this container.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmotesController : MonoBehaviour {

    public Sprite[] sprites;
    public int x_offset;
    public int y_offset = -300;

    void Start () {
        for (int i = 0; i < sprites.Length; i++) {
            addEmote(sprites[i], i);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Four emotes per row, 100 units apart: sprite 5 goes to column 1, row 1, at (x_offset+100,
    /// y_offset-100).
    /// </summary>
    private void addEmote(Sprite sprite, int i) {
        Object prefab = Resources.Load("emotes/EmotePrefab");
        int x = i % 4;
        int y = i / 4;
        Vector3 pos = new Vector3(x_offset + x * 100, y_offset - y * 100, 0);

        GameObject emote = (GameObject) Instantiate(prefab);
        emote.transform.position = pos;
        emote.GetComponent<Image>().sprite = sprite;

        SendEmote sendEmote = emote.GetComponent<SendEmote>();
        sendEmote.emoteContainer = this.gameObject;
        sendEmote.setSpriteName(sprite.name);
        emote.transform.SetParent(this.transform, false);
    }
}

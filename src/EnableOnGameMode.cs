using UnityEngine;

/** Callback for enabling events/scoring lines only in a game mode. */
public class EnableOnGameMode : MonoBehaviour {
	public GameObject component;
	public int enabledOnGameMode = 1;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Re-checked every frame so the object follows a change of preset mode.
		this.component.SetActive(Game.getPresetGameMode() == this.enabledOnGameMode);
	}
}

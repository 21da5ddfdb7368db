using UnityEngine;
using UnityEngine.UI;

public class DisableMoreThan2PlayerInFreeVersion : MonoBehaviour {
	
	public GameObject tooltip;
	
	private Button button;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
		bool isInAppVersion = GoogleMobileAdsDemoScript.getInstance().isAdsDisabled();
		// Without the ad-free purchase, presets over two players disable the button and show the
		// tooltip.
		button.interactable = isInAppVersion || ! (Game.getPresetPlayerCount() > 2);
		tooltip.SetActive(! button.interactable);
	}
}

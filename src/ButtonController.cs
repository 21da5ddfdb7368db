/*
 * Forwards UI button clicks to the LicenseController singleton's paging and text loading, or loads
 * the Menu scene.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {

	public string text;

	public void nextPage() {
        LicenseController.instance.nextPage();
	}
		
	public void prevPage() {
        LicenseController.instance.prevPage();
    }

	public void ShowUnityLicense() {
		LicenseController.instance.loadText(text);
    }

    public void backToMain()
    {
        Application.LoadLevel("Menu");
    }
}

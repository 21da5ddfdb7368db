/*
 * Shows a text resource from the license folder, split into pages of about 2048 characters or
 * more, with a page counter, a capitalised headline and previous/next buttons. The first instance
 * to wake becomes the static instance that ButtonController and the paging methods work on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LicenseController : MonoBehaviour {

	public bool localize;
	public Text pageIndex;
	public Text text;
    public static LicenseController instance;
    public Text headline;
    public string startChapter;
    public Button prevPageButton;
    public Button nextPageButton;

    private int currentPage;
	private int maxSize = 2048;
	private List<string> pages = new List<string>();

    private void Awake()
    {
        // Later instances keep the existing static reference but still load their own start
        // chapter.
        if(instance == null)
        {
            instance = this;
        }
        loadText(startChapter);
    }

	public void loadText(string text) {
		string file = "license/" + text;
		// With localize on, the file for the current locale is tried first and the _en file is the
		// fallback.
		if (localize) {
			file = file + "_" + LocaleManager.instance.getLocale();
        }
		var textAsset = Resources.Load(file) as TextAsset;
		if (textAsset == null && localize) {
			file = "license/" + text + "_en";
			textAsset = Resources.Load(file) as TextAsset;
		}
		setText (textAsset.text);
        headline.text = text.Substring(0,1).ToUpper() + text.Substring(1, text.Length - 1);
        
    }

	public void setText(string text) {		
		splitToPages (text);
		setPage (0);
        validateButtonState();
    }

    private void validateButtonState()
    {
        prevPageButton.interactable = LicenseController.instance.currentPage > 0;
        nextPageButton.interactable = LicenseController.instance.currentPage < LicenseController.instance.pages.Count - 1;
    }

	/// <summary>
	/// Each page ends at the first newline at or after index+2048. For 5000 characters with
	/// newlines at 2100 and 4300, the pages are 0–2100, 2100–4300 and the last 700 characters. The
	/// newline that starts a page is removed by Trim in setPage.
	/// </summary>
	private void splitToPages(string currentText) {
		pages.Clear ();
		int index = 0;
        if (index + maxSize >= currentText.Length)
        {
            pages.Add(currentText);
            return;
        }
        while (index + maxSize < currentText.Length)
        {
			int endOfLine = currentText.IndexOf ("\n", index + maxSize);
			if(endOfLine < 0) {
				endOfLine = currentText.Length;
			}
			string newPage = currentText.Substring (index, endOfLine - index);
			pages.Add(newPage);
			index = endOfLine;
		}
        if (index < currentText.Length)
        {
            pages.Add(currentText.Substring(index));
        }
	}

	private void setPage(int index) {
        currentPage = index;
        text.text = pages[index].Trim();
		pageIndex.text = (index + 1) + "/" + pages.Count;
	}

	public void nextPage() {
        // The counter moves before the bounds check, and validateButtonState then turns off next
        // on the last page.
        if (++instance.currentPage < instance.pages.Count)
        {
            instance.setPage(instance.currentPage);
        }
        validateButtonState();
    }

	public void prevPage() {
        instance.currentPage--;
        if (instance.currentPage >= 0)
        {
            instance.setPage(instance.currentPage);
        }
        validateButtonState();
    }

}

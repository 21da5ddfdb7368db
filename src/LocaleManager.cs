using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// Translates the German interface texts into the system language.
/// </summary>
public class LocaleManager
{
	private static LocaleManager current;
	private SystemLanguage language;
	// None for German, whose texts are the keys themselves.
	private Localisation localisation;

	/// <summary>
	/// Made anew when the system language changes, so the texts follow the setting.
	/// </summary>
	public static LocaleManager instance {
		get {
			if (current == null || current.language != Application.systemLanguage) {
				current = new LocaleManager (Application.systemLanguage);
			}
			return current;
		}
	}

	private LocaleManager (SystemLanguage language)
	{
		this.language = language;
		if (language == SystemLanguage.Dutch) {
			localisation = new DutchLocalisation ();
		} else if (language != SystemLanguage.German) {
			// English for every language without a table of its own.
			localisation = new EnglishLocalisation ();
		}
	}

	/// <summary>
	/// Text for the German key, or the key itself when there is none.
	/// </summary>
	public string getTranslation (string key)
	{
		if (localisation == null) {
			return key;
		}
		return localisation.getTranslation (key);
	}

	/// <summary>
	/// Locale ID, e.g. "en"; "de" without a table.
	/// </summary>
	public string getLocale ()
	{
		if (localisation == null) {
			return "de";
		}
		return localisation.getID ();
	}
}

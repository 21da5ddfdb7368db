using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

namespace StatsPanel
{
	/// <summary>
	/// Shows the game statistics in the Text on this object, one line per counter.
	/// </summary>
	public class ShowTrophy : MonoBehaviour
	{
		public static ShowTrophy instance;

		private Text text;

		void Awake ()
		{
			instance = this;
			text = GetComponent<Text> ();
		}

		void Start ()
		{
			updateStats ();
		}

		public void updateStats ()
		{
			string stats = string.Empty;
			foreach (string name in GameEventsManager.idNames) {
				if (stats.Length > 0) {
					stats += "\n";
				}
				stats += LocaleManager.instance.getTranslation (name) + ": " + GameEventsManager.getEventCounter (GameEventsManager.eventIdsToName [name]);
			}
			text.text = stats;
		}
	}
}

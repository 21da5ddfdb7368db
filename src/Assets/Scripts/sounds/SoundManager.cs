/*
 * Plays sound effects and background music through two audio sources, with an on/off setting kept
 * in PlayerPrefs under "soundEnabled", where 1 means on and the default is 0, off. Awake keeps the
 * first instance and applies the stored setting. playEffect loads a clip by name from
 * Resources/sounds. toggleSound flips the setting, saves it, then updates the button sprite and
 * the sources.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.sounds
{
	/** UnitySound - somewhat depreciated */
	internal class SoundManager : MonoBehaviour {
		
		/// <summary>
		/// Only the first instance is kept, and the static methods all act on it.
		/// </summary>
		private static SoundManager instance;
		
		public AudioSource effectSource;
	
		public AudioSource backGroundSource;

		public Image enableDisableButton;
		// Use this for initialization
		void Awake () {
			if (instance == null) {
				instance = this;
			}
			setEnabled(isSoundEnabled());
		}


		public static bool isSoundEnabled ()
		{
			return PlayerPrefs.GetInt("soundEnabled", 0) == 1;
		}


		internal static void playEffect (string effect)
		{
			if (!isSoundEnabled()) return;
			
			instance.play((AudioClip) Resources.Load("sounds/"+effect));
		}
		
		private void play(AudioClip sound)
		{
			this.effectSource.clip = sound;
			// Rewinding to 0 makes a repeated effect start from its beginning.
			this.effectSource.time = 0;
			this.effectSource.Play();
		}
		
		public static void stopPlay() {
			instance.backGroundSource.Stop();
			instance.effectSource.Stop();
		}

		internal static void toggleSound ()
		{
			int soundEnabledValue = PlayerPrefs.GetInt("soundEnabled", 0);
			// (v + 1) % 2 turns 0 into 1 and 1 into 0.
			soundEnabledValue = (soundEnabledValue + 1) % 2;
			PlayerPrefs.SetInt("soundEnabled", soundEnabledValue);
			PlayerPrefs.Save ();
			setEnabled (soundEnabledValue == 1);
		}


		public static void setEnabled (bool enabled)
		{
			if (instance.enableDisableButton != null)
			{
				Sprite imageSource;
				if (enabled) {
					imageSource = Resources.Load<Sprite>("sprites/quaver2");
				}
				else {
					imageSource = Resources.Load<Sprite>("sprites/quaver2_disabled");
				}
				instance.enableDisableButton.sprite = imageSource;
			}
			// Turning off the source components silences both; turning them on also restarts the
			// background music.
			instance.effectSource.enabled = enabled;
			instance.backGroundSource.enabled = enabled;
			if (enabled) {
				instance.backGroundSource.Play();
			}
		}
	}
}

// Stand-in for the engine's UI, sound, light, animation and effect components (UnityEngine,
// UnityEngine.UI): they hold what the scripts set; a sound that plays prints one line naming its
// clip, so that it can be heard here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;

		public void Play ()
		{
			if (enabled && gameObject.activeInHierarchy) {
				Engine.report ("sound: " + (clip == null ? "(none)" : clip.name));
			}
		}

		public void Stop () { }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Animator : Behaviour
	{
		public void Play (string stateName, int layer, float normalizedTime) { }
	}

	public class ParticleSystem : Component
	{
		public float time;

		public void Play () { }
	}

	public class LineRenderer : Behaviour
	{
		public void SetWidth (float start, float end) { }

		public void SetPosition (int index, Vector3 position) { }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		[NonSerialized] ButtonClickedEvent clicked = new ButtonClickedEvent ();

		public ButtonClickedEvent onClick { get { return clicked; } }

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action> ();

			public void AddListener (Action listener) { listeners.Add (listener); }

			public void Invoke ()
			{
				foreach (Action listener in listeners.ToArray ()) {
					listener ();
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The scripts import this namespace; scenes load through Application.LoadLevel.
	public static class SceneManager
	{
	}
}

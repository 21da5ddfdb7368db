/*
 * Makes a light's intensity pulse between minIntensity and maxIntensity, reversing at each bound.
 */
using UnityEngine;

public class GlowLight : MonoBehaviour
{
	
	public float maxIntensity = 1.5f;
	public float minIntensity = 0.8f;
	public float speed = 0.01f;
	
	public float deltaFrame;
	public Light lightSource;
	
	public float duration;
	public float direction = -1.0f;

	void Start ()
	{
		lightSource = GetComponent<Light> ();		
		// The change per second is the target frame rate times speed, for example 60 × 0.01 = 0.6.
		duration = (Application.targetFrameRate * speed);
	}

	void Update ()
	{	
		deltaFrame = Time.deltaTime * duration * direction;
		// Direction flips only while moving outward past a bound, so any overshoot is pulled back
		// on the next frame.
		if ((lightSource.intensity <= minIntensity && deltaFrame < 0) || 
			(lightSource.intensity >= maxIntensity && deltaFrame > 0)) {
			direction = -direction;
		}
		lightSource.intensity += deltaFrame;
	}
}

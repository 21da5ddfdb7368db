/*
 * Moves the object up and down between minBounceHeight and maxBounceHeight, reversing each time it
 * passes a bound while still heading outward.
 */
using UnityEngine;

public class BounceScript : MonoBehaviour {
	
	float speed;           
	float duration;   
	float direction = 1;
	
	
	public float maxBounceHeight = 7f;

	public float minBounceHeight = 3f;

	public float durationInS = 0.25f;	

	// Use this for initialization
	void Awake () {
		// The speed factor is the target frame rate times durationInS; 60 × 0.25 gives 15 units
		// per second.
		duration = Application.targetFrameRate*this.durationInS;
	}
	
	void Start () {
	
	}
	
	void Update () {
		
		speed = Time.deltaTime * duration * direction;

		//change our direction if we've gone too far
		if((this.transform.position.y <= minBounceHeight && speed < 0)
		   || (this.transform.position.y >= maxBounceHeight && speed > 0 ))
		{
			// The direction flips only while moving past a bound, so an object beyond the range
			// turns back instead of jittering.
			direction = -direction;
		}

		transform.position += new Vector3(0,speed,0);
	}
}

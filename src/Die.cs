using System.Collections.Generic;
using UnityEngine;

// Main die class

public class Die  : MonoBehaviour{

	// The die value

	public int value = 0;
    public float floatToUISpeed;

    // The local hit normalized value

    protected Vector3 localHitNormalized = new Vector3();

    // The tolerance when matching the hit to a side

    [SerializeField]
	protected float validMargin = 0.45f;
	private int keptState = 0;
    private Vector3 targetPosition;
    private bool moveToTargetPos;
	private Rigidbody rb;
	private Collider coll;



    //flag if dice are rolled via a playback of a round
    //in that case the RollingDie class is dummy object and
    //not rolling although dice are rolled
    private bool rollingViaNetwork;
    private RollingDie rollingDie;
    private TakeDice savedBy;
    private float lastClick;
    private Vector3 originalPosition;
    private List<Vector3> movePath = new List<Vector3>();

    //set rolling flag to true if the round is just replayed
    //no real rolling of dice started but we just replay the moves
    public void setRollingViaPlayback(bool rolling)
    {
        rollingViaNetwork = rolling;
    }

    // Returns true if this die is rolling

    public bool rolling
    {
        get
        {
            // Dice in a replay count as rolling, so Update reads no value and clicks are ignored
            // until the flag is cleared.
            if (rollingViaNetwork)
            {
                return true;
            }
            //only check sqrMagnitude to save calculation
            return (GetComponent<Rigidbody>().velocity.sqrMagnitude >= 0.1f || GetComponent<Rigidbody>().angularVelocity.sqrMagnitude >= 0.1f);
        }

    }

    // Check the local hit

    protected bool localHit
    {

        get
        {
			// Casts down from 2 scaled units above the centre over 3 scaled units. The ray starts
			// outside the die and meets its top face first. With scale (1,1,1), magnitude 1.73, it
			// starts 3.46 up and runs 5.2.
			Ray ray = new Ray(transform.position + new Vector3(0f, 2f, 0f) * transform.localScale.magnitude, Vector3.up * -1);

			RaycastHit hit = new RaycastHit ();

            if (coll.Raycast(ray, out hit, 3f * transform.localScale.magnitude)) {

                // The hit point is taken in local space and normalized, so matching against face
                // directions does not depend on die size.
                localHitNormalized = transform.InverseTransformPoint(hit.point.x, hit.point.y, hit.point.z).normalized;

	            return true;

	        }

	        return false;

        }

    }

    // Use this for initialization

    void Awake()
    {

        rb = GetComponent<Rigidbody>();
        coll = GetComponent<Collider>();

    }

    // Get processed roll value

    void GetValue()
    {

		// Compare the local offset by side

		value = 0;

		// value stays 0 unless a side is within validMargin on every axis and its summed deviation
		// is under 1.
		float dist = 1f;

		int i = 1;

		// Sides are tried from 1 until HitVector returns zero. Subclasses must return nonzero
		// vectors for 1..n and zero after.
		Vector3 hitVector; do {
			
			hitVector = HitVector (i);

            if (hitVector != Vector3.zero && valid(localHitNormalized.x, hitVector.x) && valid(localHitNormalized.y, hitVector.y) && valid(localHitNormalized.z, hitVector.z))
            {
				
				// Summed axis deviation. Example: hit (0.1, 0.9, 0.2) against side 5 (0,1,0) gives
				// 0.1 + 0.1 + 0.2 = 0.4.
				float newDist = Mathf.Abs(localHitNormalized.x - hitVector.x) + Mathf.Abs(localHitNormalized.y - hitVector.y) + Mathf.Abs(localHitNormalized.z - hitVector.z);

				if (newDist < dist) {

					value = i;

					dist = newDist;
				}
			}

			i++;

		} while (hitVector != Vector3.zero);
    }



    void moveToNextPathSegment()
    {
        moveTowards(movePath[0]);
        // The path is consumed front first; each segment starts 0.15 s after the previous one
        // arrives.
        movePath.RemoveAt(0);
    }

    void Update()
    {

        // Moving to a target and reading the value happen only when the die rests and the ray hits
        // it.
        if (!rolling && localHit)
        {
            if (moveToTargetPos)
            {
                // floatToUISpeed units per second. Exact equality is reached because MoveTowards
                // returns the target once within one step.
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, floatToUISpeed * Time.deltaTime);
                if (transform.position == targetPosition)
                {
                    moveToTargetPos = false;
                    if (movePath.Count > 0)
                    {
                        Invoke("moveToNextPathSegment", 0.15f);
                    }

                }
            }
            // Re-read every resting frame, including while the die slides to or from a slot.
            GetValue();
        }


        if (rolling)
        {
            //dice should always be on top of dice cup
            if (transform.position.y < -1
                || transform.position.y > 100)
            {
                transform.position = new Vector3(transform.position.x, 35, transform.position.z);
            }

            if (transform.position.x < -70
                || transform.position.x > 70)
            {
                transform.position = new Vector3(25, transform.position.y, transform.position.z);
            }

            if (transform.position.z < -25
                || transform.position.z > 80)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 30);
            }
        }
    }

    //Set reference to the rolling die game object
    public void setGameInstance(RollingDie rollingDie)
    {
        this.rollingDie = rollingDie;
    }

    //destroy the object
    public void destroyDie()
    {
        rollingDie.DestroyDie();
    }

    /// <summary>
    /// The caller's list is kept and its first element removed, so it must not be reused
    /// afterwards.
    /// </summary>
    public void moveOnPath(List<Vector3> path)
    {
        if (path.Count == 0)
        {
            return;
        }
        moveTowards(path[0]);
        path.RemoveAt(0);
        movePath = path;
    }
    public void moveTowards(Vector3 position)
    {
        targetPosition = position;
        // Gravity and collisions are switched off so the die slides without interference; this
        // class never turns them back on.
        rb.useGravity = false;
        rb.detectCollisions = false;
        unrotate(transform);
        moveToTargetPos = true;
    }



    public void OnMouseDown()
    {
        if (rolling)
        {
            return;
        }
        if (savedBy == null)
        {
            //only switch to the dice which is clicked if dice cup is not rolled just recently
            if (Time.time - lastClick > 0.3 && keptState == 0)
            {
                MoveCam.instance.moveToPosition(gameObject.transform.position);
                lastClick = Time.time;
                return;
            }
        }
        else
        {
            // The put-back message goes out before the local move, only on the player's own turn
            // with networking enabled.
            if(Game.Instance.isMyTurn() && NetworkConnectionController.enabled){
                Game.Instance.sendMessageIfConnected(new Assets.Scripts.multiplayer.PutBackDiceMessage(rollingDie.index), true, true);
            }
            if (Game.Instance.isMyTurn())
            {
                putBackToField();
               
            }
           

        }
        lastClick = Time.time;
    }

    public bool Saved
    {
        get
        {
            return savedBy != null;
        }
    }

    // Moves the die back to where it came from
    public void putBackToField()
    {
        if (savedBy == null)
        {
            return;
        }
        moveTowards(originalPosition);
        movePath.Clear();
        CancelInvoke("moveToNextPathSegment");
        
         // The slot is reactivated and cleared before savedBy is dropped, because afterwards it
         // can no longer be reached.
         savedBy.gameObject.SetActive(true);
        savedBy.clearKeptDie();
        savedBy = null;

    }
    public void save(TakeDice take)
    {
        // The position is stored for putBackToField. The die slides onto the slot, then to 3 units
        // below it.
        originalPosition = transform.position;
        moveTowards(take.transform.position);
        movePath.Add(take.transform.position + new Vector3(0, -3, 0));
        savedBy = take;
    }

    //ensure that the die is caught upright
    public static void unrotate(Transform die)
    {
        // Keeps the x and z tilt and zeroes the yaw, so the upward face and its read value stay
        // the same.
        die.localRotation = Quaternion.Euler(die.localRotation.eulerAngles.x, 0, die.localRotation.eulerAngles.z);
    }

    // Is t in a valid area of v

    protected bool valid(float t, float v) {

		// Bounds are exclusive: with margin 0.45, an axis value of 1 accepts values strictly
		// between 0.55 and 1.45.
		if (t > v - validMargin && t < v + validMargin) {
			return true;
		}

		return false;

	}

    // Virtual interface to HitVector - empty

    virtual protected Vector3 HitVector(int side) {

        // Returning zero ends the GetValue loop at side 1, so a plain Die always reads 0.
        return Vector3.zero;

    }
}

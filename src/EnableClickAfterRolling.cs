using UnityEngine;

public class EnableClickAfterRolling : MonoBehaviour {
	
	private BoxCollider boxCollider;
	// Use this for initialization
	void Awake () {
		boxCollider = GetComponent<BoxCollider>();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-checked every frame: the collider only takes clicks while Dice.rolling is true.
		boxCollider.enabled = Dice.rolling;
	}
}

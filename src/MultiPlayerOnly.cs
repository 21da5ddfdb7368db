using UnityEngine;
using UnityEngine.UI;

public class MultiPlayerOnly : MonoBehaviour {

	public  bool checkNetwork=false;
	// Use this for initialization
	void Start () {
        // When checkNetwork is set, the object is also removed whenever networking is off, even if
        // multiplayer is on.
        if (checkNetwork && !NetworkConnectionController.enabled) //The game is not networking mode  at all
        {
            DestroyObject(gameObject);
        }
        if (!Game.isMultiPlayer())//The game is not in the multi players proccessing
        {
            DestroyObject(gameObject);
        }
	}
}

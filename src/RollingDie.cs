using System.Collections.Generic;
using UnityEngine;

// Keeps track of a rolling die

public class RollingDie
{

    public byte index;
    public GameObject gameObject;
    public Die die;
    public string name = string.Empty;
    public string mat;
    public Vector3 spawnPoint;
    public Vector3 force;

    // Constructs a new rolling die

    public RollingDie(GameObject gameObject, string name, string mat, Vector3 spawnPoint, Vector3 force, float floatToUISpeed)
    {

        this.gameObject = gameObject;
        this.name = name;
        this.mat = mat;
        this.spawnPoint = spawnPoint;
        this.force = force;

        // The object must carry a Die component, or the next line throws.
        die = (Die)gameObject.GetComponent(typeof(Die));

        die.floatToUISpeed = floatToUISpeed;
        // Gives the Die a back reference so destroyDie can reach this wrapper.
        die.setGameInstance(this);
	}

	// Returns true if the die is still rolling

	public bool rolling {

		get {
			return die.rolling;
		}

	}

	// Returns the rolled value

	public int value {

		get {
			return die.value;
		}

	}

	// Re-rolls the die

	public void ReRoll() {

		// The old die is put back and destroyed first. The same name, material, spawn point and
		// force then go to Dice.Roll.
		DestroyDie ();

        Dice.Roll(name, mat, spawnPoint, force);
		
	}

	// Destroy the die

	public void DestroyDie() {

		// Return the die to the field

		die.putBackToField();

		// Remove the game object from lists

        Dice.allDice.Remove(this);

		// Removed from Dice.allDice before Destroy; Unity frees the object at the end of the
		// frame.
		Object.Destroy(gameObject);

	}

}

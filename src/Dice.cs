using System.Collections;
using UnityEngine;

/// <summary>
/// Throws dice from prefabs under Resources/dice and keeps every die on the table in allDice.
/// </summary>
public class Dice
{
	// Speed handed to each die for floating to the UI.
	private const float floatToUISpeed = 250f;

	public static ArrayList allDice = new ArrayList ();

	/// <summary>
	/// True while any die on the table still moves.
	/// </summary>
	public static bool rolling {
		get {
			foreach (RollingDie die in allDice) {
				if (die.rolling) {
					return true;
				}
			}
			return false;
		}
	}

	public static void Clear ()
	{
		// DestroyDie removes the die from allDice, so a copy is walked.
		ArrayList dice = new ArrayList (allDice);
		foreach (RollingDie die in dice) {
			die.DestroyDie ();
		}
		allDice.Clear ();
	}

	/// <summary>
	/// Throws the dice given as "NdT", e.g. "3d6"; "d6" throws one. Rotation and spin come from
	/// UnityEngine.Random, so the same seed repeats the same throw.
	/// </summary>
	public static void Roll (string dice, string mat, Vector3 spawnPoint, Vector3 force)
	{
		int count = 1;
		int d = dice.IndexOf ('d');
		if (d > 0) {
			count = int.Parse (dice.Substring (0, d));
		}
		for (int i = 0; i < count; i++) {
			// The clone is named after mat, e.g. "d6-blue-dots(Clone)".
			GameObject die = (GameObject)Object.Instantiate (Resources.Load ("dice/" + mat));
			die.transform.position = spawnPoint;
			die.transform.rotation = Quaternion.Euler (UnityEngine.Random.value * 360, UnityEngine.Random.value * 360, UnityEngine.Random.value * 360);
			Rigidbody rigidbody = die.GetComponent<Rigidbody> ();
			rigidbody.AddForce (force, ForceMode.Impulse);
			rigidbody.AddTorque (new Vector3 (-50 * UnityEngine.Random.value, -50 * UnityEngine.Random.value, -50 * UnityEngine.Random.value), ForceMode.Impulse);

			RollingDie rollingDie = new RollingDie (die, "d6", mat, spawnPoint, force, floatToUISpeed);
			rollingDie.index = freeIndex ();
			allDice.Add (rollingDie);
		}
	}

	/// <summary>
	/// Lowest slot 0 to 4 that no die holds; Game maps it to the selectors TakeDice1 to TakeDice5.
	/// </summary>
	private static byte freeIndex ()
	{
		for (byte index = 0; index < 5; index++) {
			bool taken = false;
			foreach (RollingDie die in allDice) {
				if (die.index == index) {
					taken = true;
					break;
				}
			}
			if (!taken) {
				return index;
			}
		}
		// There are never more than five dice.
		return 0;
	}
}

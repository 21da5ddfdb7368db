using UnityEngine;

/// <summary>
/// Turns its object about the z axis and hides it killAfterS seconds after it is shown.
/// </summary>
public class RotateDice : MonoBehaviour
{
	// Degrees a second.
	public float speed;
	public float killAfterS;

	private float angle;
	private float shownFor;

	void OnEnable ()
	{
		shownFor = 0;
	}

	void Update ()
	{
		angle += speed * Time.deltaTime;
		transform.localRotation = Quaternion.Euler (0, 0, angle);
		shownFor += Time.deltaTime;
		// Hidden, not destroyed, since the same object shows the next emote.
		if (shownFor >= killAfterS) {
			gameObject.SetActive (false);
		}
	}
}

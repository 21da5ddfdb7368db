using UnityEngine;

/// <summary>
/// Slides the main camera over a tapped die, keeping the camera's height.
/// </summary>
public class MoveCam : MonoBehaviour
{
	public static MoveCam instance;

	// Seconds a move takes.
	private const float moveTime = 0.5f;
	private Vector3 startPosition;
	private Vector3 targetPosition;
	private float elapsed = moveTime;

	void Awake ()
	{
		instance = this;
	}

	public void moveToPosition (Vector3 position)
	{
		startPosition = transform.position;
		targetPosition = new Vector3 (position.x, transform.position.y, position.z);
		elapsed = 0;
	}

	void Update ()
	{
		if (elapsed >= moveTime) {
			return;
		}
		elapsed += Time.deltaTime;
		// Lerp clamps, so the last step lands on the target.
		transform.position = Vector3.Lerp (startPosition, targetPosition, elapsed / moveTime);
	}
}

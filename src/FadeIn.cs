using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its Image in over time seconds each time the object is shown.
/// </summary>
public class FadeIn : MonoBehaviour
{
	public float time;

	private Image image;
	private float elapsed;

	void OnEnable ()
	{
		image = GetComponent<Image> ();
		elapsed = 0;
		setAlpha (0);
	}

	void Update ()
	{
		if (image.color.a >= 1) {
			return;
		}
		elapsed += Time.deltaTime;
		float alpha = (time > 0) ? elapsed / time : 1;
		setAlpha (alpha > 1 ? 1 : alpha);
	}

	private void setAlpha (float alpha)
	{
		Color color = image.color;
		color.a = alpha;
		image.color = color;
	}
}

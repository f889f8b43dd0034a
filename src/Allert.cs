using UnityEngine;

/// <summary>
/// Pop-up of a score: a main text and an extra one, shown for a moment by RunAnimate.
/// </summary>
public class Allert : MonoBehaviour
{
	public TextMesh text;
	public TextMesh extraText;
	public float showTime = 1.5f;

	float time;

	public void SetText(string main, string extra)
	{
		text.text = main;
		extraText.text = extra;
	}

	public void RunAnimate()
	{
		time = showTime;
		transform.localScale = Vector3.one * 0.5f;
		gameObject.SetActive(true);
	}

	void Update()
	{
		// Grows back to full size, then hides once the time is up.
		transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, 10 * Time.deltaTime);
		time -= Time.deltaTime;
		if (time < 0)
			gameObject.SetActive(false);
	}
}

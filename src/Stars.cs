/*
 * Activates the first count stars and hides the rest: with three stars, a count of 2 shows two,
 * and zero or less hides all.
 */
using UnityEngine;

public class Stars : MonoBehaviour {
	public GameObject[] stars;

	public void Setup(int count)
	{
		int iter = 0;
		foreach(var s in stars)
		{
			if(iter++<count)s.SetActive(true);
			else s.SetActive(false);
		}
	}
}

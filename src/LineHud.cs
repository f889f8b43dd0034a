/*
 * Draws a line from this object toward Attractor by stretching and turning it each frame after
 * ResetTransform.
 */
using UnityEngine;

public class LineHud : MonoBehaviour {

	public GameObject Attractor;

	// Use this for initialization
	void Start () 
	{
		Stuff.TransformUtilities.ResetTransform(gameObject, true, false, false);

	}
	
	// Update is called once per frame
	void Update ()
	{

		Stuff.TransformUtilities.ResetTransform(gameObject, true, false, false);

		// The line starts 3 units out. Example: at distance 10, the z scale is 7 and the object
		// moves 3 units toward the attractor; at 3 or less, the length is 0.
		float len = -3 + Vector3.Distance( Attractor.transform.position, transform.position );
		if( len < 0 )
		{

			len = 0;

		}

		transform.LookAt( Attractor.transform.position, Vector3.up );
		transform.localScale = .2f * Vector3.right + Vector3.up + Vector3.forward * len;
        transform.Translate(3 * Vector3.forward);

	}
}

/*
 * Each time the object is enabled, snaps it to a start rotation and then blends it to an end
 * rotation over half a second.
 */
using UnityEngine;

public class RotateOnEnable : MonoBehaviour {

    Quaternion startRotation;
    Quaternion endRotation;

	// Use this for initialization
	void Start () {
        startRotation = Quaternion.Euler(Vector3.right * 90 + Vector3.up * 90 + Vector3.forward * 270);
        endRotation = Quaternion.Euler(Vector3.up * 90 + Vector3.forward * 270);
        // The first OnEnable runs before Start has built the rotations, so it is called again here
        // with real values.
        OnEnable();
	}
    float time;
	void OnEnable()
	{
        transform.localRotation = startRotation;
        time = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // time grows at twice real time and Lerp clamps at 1, so the blend finishes after 0.5 s
        // and then holds.
        transform.localRotation = Quaternion.Lerp(startRotation, endRotation,  time += Time.deltaTime * 2);
	}
}

using UnityEngine;

public class DummyAttractorMove : MonoBehaviour
{
	Vector3 startPosition;
	Vector3 lookAt;
	
	// Use this for initialization
	void Start ()
	{
		startPosition = transform.localPosition;
		lookAt = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Circles with radius 30 about the start point, one lap about every 33 seconds.
		transform.localPosition = startPosition + new Vector3(Mathf.Sin(Time.time*3.14f*.06f), 0, Mathf.Cos(Time.time*3.14f*.06f)) * 30;
		transform.LookAt(lookAt);
	}
}

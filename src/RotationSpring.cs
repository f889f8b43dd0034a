/*
 * Holds the object at its start local position and applies torques that turn its up and forward
 * axes toward the attractor's, acting as a rotational spring.
 */
using UnityEngine;

public class RotationSpring : MonoBehaviour {
    public Transform attractor;
    public Vector3 startPosition;
	// Use this for initialization
	void Start () {
        startPosition = transform.localPosition;
        rigidbody.centerOfMass = Vector3.forward * 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
        transform.localPosition = startPosition;
        // The negated cross product of target and current axis is a torque that turns the current
        // axis toward the target and grows with the angle between them.
        rigidbody.AddTorque(-300 * Vector3.Cross(attractor.rotation * Vector3.up, transform.rotation * Vector3.up));
        rigidbody.AddTorque(-300 * Vector3.Cross(attractor.rotation * Vector3.forward, transform.rotation * Vector3.forward));
	}
}

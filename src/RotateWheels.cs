/*
 * Spins wheel transforms to match the distance moved by the first wheel on each side. Each frame's
 * travel is signed by the car's forward axis and turned into an angle as distance over radius.
 */
using UnityEngine;

public class RotateWheels : MonoBehaviour {

    public Transform[] LeftWheels;   
    public Transform[] RightWheels;
    public float radius;

    public Vector3 leftS0;
    public Vector3 leftS1;
    public Vector3 rightS0;
    public Vector3 rightS1;

    float leftV;
    float rightV;

    void Update()
    {
        leftS1 = LeftWheels[0].transform.position;
        rightS1 = RightWheels[0].transform.position;

        // The sign of the dot product marks reverse travel as negative.
        leftV = (leftS1 - leftS0).magnitude * Mathf.Sign((Vector3.Dot(leftS1 - leftS0, gameObject.transform.forward)));
        rightV = (rightS1 - rightS0).magnitude * Mathf.Sign((Vector3.Dot(rightS1 - rightS0, gameObject.transform.forward)));

        foreach (Transform LeftWheel in LeftWheels)
        {
            // Travel over radius is the angle in radians; 0.1 m with radius 0.5 gives 0.2 rad,
            // about 11.5 degrees. Left wheels turn with the opposite sign.
            LeftWheel.Rotate(0, 0, -leftV / radius * Mathf.Rad2Deg);
        }
        foreach (Transform RightWheel in RightWheels)
        {
            RightWheel.Rotate(0, 0, rightV / radius * Mathf.Rad2Deg);
        }

        leftS0 = leftS1;
        rightS0 = rightS1;
    }
}

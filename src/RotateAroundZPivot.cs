using UnityEngine;

public class RotateAroundZPivot : MonoBehaviour {
    public float speed = 1.0f;
    public float range = 45; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Swings between -range and +range degrees; speed 1 gives a period of about 63 seconds.
        transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, range * Mathf.Sin(speed * Time.time / 10)));
	}
}

using UnityEngine;

public class RescaleOnEnableOnAxis : MonoBehaviour {
    public Vector3 scale;

    void Awake()
    {
        scale = transform.localScale;
    }

    // Use this for initialization
    void Start () {
	
	}
	void OnEnable()
	{
		// Keeps x and z and sets y to zero, so the object grows only along its y axis.
		transform.localScale =  (scale.x)*Vector3.right+ (scale.z)*Vector3.forward;
	}
	
	// Update is called once per frame
	void Update () {
        // With a factor of 40 per second the lerp reaches the target within a few frames; at 25
        // fps the factor is 1.6 and gets clamped to 1.
        transform.localScale = Vector3.Lerp(transform.localScale, scale, 40 * Time.deltaTime);
	}
}

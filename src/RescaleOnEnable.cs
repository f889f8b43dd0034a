using UnityEngine;

public class RescaleOnEnable : MonoBehaviour {
    public Vector3 scale;

    /// <summary>
    /// The authored scale is captured once in Awake, before any OnEnable shrinks it.
    /// </summary>
    void Awake()
    {
        scale = transform.localScale;
    }

    // Use this for initialization
    void Start () {
	
	}
	void OnEnable()
	{
		// Collapses to zero on every enable so the object grows back in.
		transform.localScale =  0.0f*scale;
	}
	
	// Update is called once per frame
	void Update () {
        // With a factor of 40 per second the lerp reaches the target within a few frames; at 25
        // fps the factor is 1.6 and gets clamped to 1.
        transform.localScale = Vector3.Lerp(transform.localScale, scale,40*Time.deltaTime);
	}
}

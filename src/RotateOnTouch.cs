/*
 * Turns and zooms an object from four buttons. Left and right set a turning impulse on touch and
 * hold, while the zoom buttons act only on hold. Update smooths each impulse, lets it decay, adds
 * the smoothed turn to the yaw and keeps the scale between 0.8 and 1.2.
 */
using UnityEngine;

public class RotateOnTouch : MonoBehaviour {

    public ButtonWithDelegate btn_left;
    public ButtonWithDelegate btn_rigth;
    public ButtonWithDelegate btn_zoom_in;
    public ButtonWithDelegate btn_zoom_out;

    float rotation_force;
    float zoom_force;

    float smooth_force;
    float smooth_zoom_force;
    float scale = 1;

	// Use this for initialization
	void Start () {
        btn_left.OnTouchAction += OnTouchLeft;
        btn_left.OnHoldAction += OnTouchLeft;

        btn_rigth.OnTouchAction += OnTouchRight;
        btn_rigth.OnHoldAction += OnTouchRight;

        btn_zoom_in.OnHoldAction += OnTouchZoomIn;
        btn_zoom_out.OnHoldAction += OnTouchZoomOut;
	}

    void OnTouchZoomIn()
    {
        zoom_force = -0.01f;
    }
    void OnTouchZoomOut()
    {
        zoom_force = 0.01f;
    }

    void OnTouchLeft()
    {
        rotation_force = 2.0f;
    }
    void OnTouchRight()
    {
        rotation_force = -2.0f;
    }

	// Update is called once per frame
	void Update () {

        // The smoothed value follows the impulse at 4×dt while the impulse decays at 20×dt. At
        // 0.02 s, an impulse of 2 gives 0.16 and drops to 1.2, so a tap makes a short spin that
        // fades.
        smooth_force = Mathf.Lerp(smooth_force, rotation_force, Time.deltaTime * 4.0f);
        rotation_force = Mathf.Lerp(rotation_force, 0, Time.deltaTime * 20f);

        smooth_zoom_force = Mathf.Lerp(smooth_zoom_force, zoom_force, Time.deltaTime * 4.0f);
        zoom_force = Mathf.Lerp(zoom_force, 0, Time.deltaTime * 5f);

        // The smoothed zoom is added each frame and the total is then clamped.
        scale = scale + smooth_zoom_force;        
        scale = Mathf.Clamp(scale, 0.8f, 1.2f);

        transform.localScale = Vector3.one*scale;

        // Adds the smoothed value in degrees of yaw each frame.
        transform.localRotation = Quaternion.Euler(transform.localEulerAngles + Vector3.up * smooth_force);

	}
}

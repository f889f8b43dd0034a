/*
 * Drives a chase camera that trails the target from behind at a set distance and height, or copies
 * the pose of a named child of the current car when the active preset is special. Presets come
 * from cameraSettings by an index saved in PlayerPrefs: Awake loads it and ChangeCamera cycles and
 * saves it. Update measures the camera's own speed from its position change each frame. LateUpdate
 * uses that speed to scale a small noise shake after placing and aiming the camera.
 */
using UnityEngine;

[System.Serializable]
public class CameraSettings
{
    public float rotateFactor;
    public int special;
    public float distance = 10.0f;
    public float height = 5.0f;
}

public class CamSmoothFollow : MonoBehaviour
{

    public float rotationFactor = 4.0f;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float targetHeightRatio = 0.5f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    public CameraSettings[] cameraSettings;
    #region velocity
    public Vector3 t0;
    public Vector3 t1;
    public Vector3 velocity;
    #endregion

    public float extra_high = 0;
    public float extra_distance = 0;

    public Transform current_specailCamera;

    public Transform target;

    Vector3 tmp_vec = new Vector3();

    Vector3 targetPosition;
    Quaternion targetRotation;

    Quaternion tempRotation;

    int id;
    bool special;

    /// <summary>
    /// Copies a preset into the live fields; a non-zero special makes LateUpdate copy a car child's
    /// pose instead of following. Value 1 selects CameraRear, 2 CameraTire and 3 CameraFront; any
    /// other non-zero value keeps the previous current_specailCamera.
    /// </summary>
    public void SetCameraSettings(int _id)
    {
        distance = cameraSettings[_id].distance;
        height = cameraSettings[_id].height;
        rotationFactor = cameraSettings[_id].rotateFactor;
        special = cameraSettings[_id].special != 0;

        if (cameraSettings[_id].special == 1)
        {
            current_specailCamera = CurrentCar.transform.Find("CameraRear").transform;
        }

        if (cameraSettings[_id].special == 2)
        {
            current_specailCamera = CurrentCar.transform.Find("CameraTire").transform;
        }

        if (cameraSettings[_id].special == 3)
        {
            current_specailCamera = CurrentCar.transform.Find("CameraFront").transform;
        }
    }
    public void Load()
    {
        // Preset 2 is used when nothing is saved yet.
        id = PlayerPrefs.GetInt("csetings", 2);
        SetCameraSettings(id);
    }

    void OnEnable()
    {
        // Big cars get 1.1 extra height and 1.5 extra distance, which LateUpdate adds to the
        // preset values.
        if (CurrentCar.car.isBig)
        {
            extra_high = 1.1f;
            extra_distance = 1.5f;
        }
        else
        {
            extra_high = 0.0f;
            extra_distance = 0.0f;
        }
    }

    void Awake()
    {
        Load();
    }

	// Use this for initialization
    void Start()
    {
        t1 = t0 = transform.position;
    }
    
    public void ChangeCamera()
    {
        // Wraps around; with 4 presets, id 3 becomes 0.
        id = ++id % cameraSettings.Length;
        PlayerPrefs.SetInt("csetings", id);
        SetCameraSettings(id);
    }

    void Update()
    {
        t1 = transform.position;
        
        // A paused frame has zero deltaTime, so velocity is set to zero rather than divided by it.
        if (Time.deltaTime == 0)
        {
            velocity = Vector3.zero;
        }
        else
        {
            velocity = (t1 - t0) / Time.deltaTime;
        }

        
        t0 = t1;
    }
    // Update is called once per frame
    void LateUpdate()
    {
        if (!target) return;

        if (special)
        {          
            // Special views copy the pose and stop here, before the time-scale check, so they
            // still track while the game is paused.
            transform.position = current_specailCamera.position;
            transform.rotation = current_specailCamera.rotation;
            return;
        }

        if (Time.timeScale < 0.001f) return;

        // A rotationFactor of 0 fixes the yaw at 90 degrees; otherwise the yaw is the target's
        // heading plus cursor_goal.z scaled by 1000.
        Quaternion currentRotation = Quaternion.Euler(
            0,
            (rotationFactor != 0 ? 0 : 90) + (rotationFactor != 0 ? 1 : 0) * (target.eulerAngles.y + CameraChanger.cursor_goal.z * 1000),
            0
            );

        var tempRotation = Quaternion.Euler(0.0f, transform.rotation.eulerAngles.y, 0.0f);
        
        // cursor_goal.x times 80 is clamped to [-0.4, 201] and lifts the camera; with cursor x at
        // 0 the wanted height is target y + height + extra_high.
        float wantedHeight = Mathf.Clamp(CameraChanger.cursor_goal.x * 80, -0.4f, 201f) + target.position.y + height + extra_high;
        float currentHeight = transform.position.y;

        // The blend step grows with rotationFactor: a factor of 4 at 0.02 s per frame moves 0.1 of
        // the way toward the wanted yaw.
        tempRotation = Quaternion.Slerp(tempRotation, currentRotation, (rotationFactor + 1) * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);       
        
        targetRotation = tempRotation;

        targetPosition = target.position;
        // Steps back from the target along the smoothed heading; only x and z are kept below, and
        // y comes from the damped height.
        targetPosition -= targetRotation * Vector3.forward * (distance + extra_distance);

        tmp_vec.x = targetPosition.x;
        tmp_vec.y = currentHeight;
        tmp_vec.z = targetPosition.z;

        targetPosition = tmp_vec;

        transform.position = targetPosition;

        transform.LookAt(target.transform.position + Vector3.up/2);

        // The shake is scaled by camera speed clamped to 50, so it is zero when the camera is
        // still and stops growing past that speed.
        transform.position += 0.3f * transform.right * Mathf.PerlinNoise(0.1f * (transform.position.z + transform.position.x), 0.2f * transform.position.y) * 0.0002f * Mathf.Clamp(velocity.magnitude, 0, 50)
            + Stuff.MathfUtilities.PerlinNoise3d(transform.position / 5)  * 0.0003f * Mathf.Clamp(velocity.magnitude, 0, 50);
    }
}

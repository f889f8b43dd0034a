/*
 * Turns screen touches on HUD colliders into car inputs: gas, handbrake, reverse and steering.
 * Each frame Update clears the outputs, lets steering ease back to zero or toward tilt input, then
 * raycasts every touch and lets OnTouch set values from the hit collider's tag. The control mode
 * in static id, 0 for tilt and 1 for buttons, is loaded in Start and switches which HUD objects
 * are shown.
 */
using UnityEngine;

public class TouchSteering : SingletonBehaviour<TouchSteering> {
    public Transform steeringWheel;
    public Transform gasPedal;
    public Transform turnLeftButton;
    public Transform turnRightButton;
    public Transform gasMin,gasMax;
    public ExtraTimeButton extraTimeButton;
    int direction;
    public Transform arrowMin, arrowMax, arrowControls;

    Rect touchZone;
    Vector2 wheelCenter;
    Vector2 startPosition,lastPosition,touchPosition, relativePosition, desiredPosition,lastRelativePosition,tmpPosition;
    public Camera parentCamera;

    public float maxAngle = 540f;
    float rotationSpeed = 90f;
    public float steerValue, gasValue,breakValue,handBreakValue,cameraRotation,angle;
    bool steering = false;    
    int activeTouch = -1;
    Ray ray;
    RaycastHit hit;    
    void Awake() {
        if (parentCamera == null) {
            parentCamera = Camera.main;
        }
    }
    /// <summary>
    /// Persists the static mode id; Load reads it back with 0 as the default.
    /// </summary>
    public static void Save() {
        PlayerPrefs.SetInt("control_md", id);
    }

    public static void Load() {
        id = PlayerPrefs.GetInt("control_md", 0);
    }
    private float steeringWheelRotationSpeed = 3;
    void Start()
    {
       wheelCenter = (Vector2)steeringWheel.parent.GetComponent<HudElementController>().ScreenPositionOffset;
      GuiManager.instance.Setup_RDB_Buttons(0);
       
        Load();
        ChangeMode();  

        
    }
    bool accel = true;
    public bool stearingOn = true;
    public float buttonSteerValue;
    public GameObject[] Objects_for_Acceleration_Mode;
    public GameObject[] Objects_for_Button_Mode;
    public static int id; //0 - accel ,1 - button
    /// <summary>
    /// Applies the mode: id 0 or 1 picks the steering source, and each listed object is shown only
    /// in its own mode, so any other id hides both groups.
    /// </summary>
    public void ChangeMode()
    {

        if (id == 0)
        {
            this.ChangeToAccelSteering();
        }
        if (id == 1)
        {
            this.ChangeToButtonSteering();
        }

        foreach (GameObject o in Objects_for_Button_Mode)
        {
            o.SetActive(id == 1);
        }
        foreach (GameObject o in Objects_for_Acceleration_Mode)
        {
            o.SetActive(id == 0);
        }
    }

    public void ChangeToButtonSteering() 
    {
        accel = false;
        buttonSteering = true;
    }

    public void ChangeToAccelSteering()
    {
        accel = true;
        buttonSteering = false;
    }


   public bool buttonSteering;
    void Reverse() 
    {
        gasValue = 0.5f;
        CarMain.Instance.reverse = true;
    }

    public float gas_pressed = 0f;
    /// <summary>
    /// Measures from the shared raycast hit; past the full span from gasMin it gives full gas,
    /// while nearer to gasMax than that span it maps distance onto an ease curve, e.g. a quarter of
    /// the way gives (1-cos(0.785))/2 ≈ 0.15.
    /// </summary>
    void ComputeGasValue(Vector3 point) {
        float dist = Vector3.Distance(hit.point, gasMin.position);
        float distMax = Vector3.Distance(hit.point, gasMax.position);
        float full = Vector3.Distance(gasMin.position, gasMax.position);
        if (dist > full)  { //Sprawdzanie czy skok zostal wykonany od dolu do gory
            CarMain.Instance.reverse = false;
            gasValue = 1;
            handBreakValue = 1; gas_pressed = 1;
            GuiManager.instance.Setup_RDB_Buttons(2);

        } else if (distMax < full) {
            CarMain.Instance.reverse = false;
            gasValue = Mathf.Clamp(dist/full, 0, 1);
            gasValue = (1 - Mathf.Cos(gasValue*3.14f))/2;
            gas_pressed = 1;
            GuiManager.instance.Setup_RDB_Buttons(2);
        }
    }
    /// <summary>
    /// The sign comes from which arrow end is nearer, and distance from the midpoint is scaled by
    /// half the span, so a point halfway from middle to arrowMax gives 0.5, and 0.5^4 = 0.0625
    /// steer.
    /// </summary>
    void ComputeStearValue(Vector3 point) {
        steering = true;
        Vector3 middlePoint = (arrowMax.position + arrowMin.position) * 0.5f;
        float sign = 0;
        if (Vector3.Distance(point, arrowMin.position) > Vector3.Distance(point, arrowMax.position))
        {
            sign = 1;
        } else {
            sign = -1;            
        }
        float fullDist = Vector3.Distance(arrowMin.position, middlePoint);
        float dist = (Vector3.Distance(point, middlePoint)*sign)/fullDist;


        float steer = Mathf.Clamp(dist, -1, 1);
        
        steer = sign * Mathf.Pow(Mathf.Abs(steer), 4);
        buttonSteerValue = steer;
    }

    void OnTouch() {
        if (hit.transform.tag == "gasPedal") {
            ComputeGasValue(hit.point);
        } else if (hit.transform.tag == "rdb") {

            // Reverses only when the car is nearly stopped, gas has not been pressed recently and
            // the smoothed speed flag is low; otherwise this button acts as a handbrake.
            if (velocity0_lerped<0.8f&&gas_pressed<0.5f&&CurrentCar.carControl.forwardSpeed < 0.8f) {
                Reverse();
            } else {
                handBreakValue = 1;
            }
        } else if (hit.transform.tag == "handBreak") {
           handBreakValue = 1;
            
        }

        if (buttonSteering)
        {
            if (hit.transform.tag == "turnLeft")
            {
                steering = true;
                // Button steering builds up at 3 per second, so full lock takes about a third of a
                // second, clamped to -1..1.
                buttonSteerValue -= steeringWheelRotationSpeed * Time.deltaTime;
                buttonSteerValue = Mathf.Clamp(buttonSteerValue, -1, 1);
            }
            else if (hit.transform.tag == "turnRight")
            {
                steering = true;
                buttonSteerValue += steeringWheelRotationSpeed * Time.deltaTime;
                buttonSteerValue = Mathf.Clamp(buttonSteerValue, -1, 1);
            }
            else if (hit.transform.tag == "arrowControls")
            {
                ComputeStearValue(hit.point);
            }
        }
    }

    void OnNoTouch() {        
    }




    void Update() {
        float returnSpeed = 5;
        // handBreakValue here still holds last frame's touches, so a held handbrake slows
        // steering's return to centre.
        if (handBreakValue > 0) { returnSpeed = 0.3f; } else { returnSpeed = 5; }
        // Outputs are cleared every frame, so they stay set only while a touch keeps hitting their
        // button.
        gasValue = 0;
        breakValue = 0;
        handBreakValue = 0;
        buttonSteerValue = Mathf.Lerp(buttonSteerValue, 0, Time.deltaTime*returnSpeed);
        // In tilt mode the value is pulled strongly toward the accelerometer input after the
        // return-to-centre step.
        if (accel) buttonSteerValue = Mathf.Clamp(Mathf.Lerp(buttonSteerValue, AccleSteering.Instance.horizontalinput, Time.deltaTime * 20), -1, 1);
        // With steering disabled, outputs stay cleared and no touches are read.
        if (!GameplayManager.Instance.stearing) return;
        // Decays toward -1 and turns negative after some frames without gas, which enables reverse
        // and the button-state refresh below.
        gas_pressed = Mathf.Lerp(gas_pressed, -1, 10*Time.deltaTime);


        foreach (Touch touch in Input.touches)
        {
          // Only colliders on layer 12 within 50 units are tested.
          if (Physics.Raycast(parentCamera.ScreenPointToRay(touch.position), out hit, 50f, 1 << 12))
          {
            //Raycast udana - wykryto collider
            OnTouch();
          }

        }

        // Cars with a smaller steerMax get slightly less steering, e.g. steerMax 70 keeps factor
        // 1.0 and 35 gives 0.95.
        buttonSteerValue = buttonSteerValue * (0.9f + 0.1f*CurrentCar.carControl.steerMax/70);
        steerValue = buttonSteerValue;
        
        if (CurrentCar.carControl.forwardSpeed < 0.8f) {
            // Slides toward -1 while nearly stopped, so reverse waits for a short standstill; any
            // faster speed resets it to 1.
            velocity0_lerped = Mathf.Lerp(velocity0_lerped, -1, 5.5f*Time.deltaTime);            
        } else {
            velocity0_lerped = 1;
        }

        if (gas_pressed < 0) {            
            if (velocity0_lerped < 0 && CurrentCar.carControl.forwardSpeed < 0.1f) {
                GuiManager.instance.Setup_RDB_Buttons(0);
            } else {
                GuiManager.instance.Setup_RDB_Buttons(1);
            }
            
        }
    }

    public float velocity0_lerped = -1;

    /// <summary>
    /// Returns the side of fwd that targetDir lies on about up: 1, -1, or 0 when they are parallel.
    /// </summary>
    float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {        
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        // up referensi dalam koordinat   
        float dir = Vector3.Dot(perp, up);   

        if (dir > 0.0)
        {
            return 1.0f;
        }
        else if (dir < 0.0)
        {   
            return -1.0f;
        }
        else
        {   
            return 0.0f;
        }
    }
}

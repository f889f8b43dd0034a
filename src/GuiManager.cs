/*
 * Reads the saved steering-wheel size, angle and control type in Awake, clamps the two numbers,
 * and pushes them into the TouchSteering singleton. The Change methods step a value, wrap it, save
 * it to PlayerPrefs and reapply it through SetSteeringWheel, so the saved and shown settings stay
 * in step. OnEnable sets the extra-time button and the score object each time this object is
 * enabled.
 */
using UnityEngine;

/// <summary>
/// Holds the steering-wheel and control settings read from PlayerPrefs at startup.
/// </summary>
public class GuiManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it is null until a GuiManager has woken and then holds the latest one.
	/// </summary>
	private static GuiManager _instance;

	public static GuiManager instance { get { return _instance; } }

	/// <summary>
	/// Read once in Awake, before SetSteeringWheel resizes the wheel, so each size is a factor of
	/// that first scale.
	/// </summary>
	private Vector3 touchSteeringWheelMaxSize;
	public float sizeSteeringWheel;
	public float angleSteeringWheel;

	public GameObject scoreObject;

	public ControlType controlType;

    public button_mesh_swaper_static[] RDB_Buttons;

    public void Setup_RDB_Buttons(int id)
    {

        foreach (button_mesh_swaper_static r in RDB_Buttons)
        {

            r.Change(id);

        }

    }



    void OnEnable()
	{

		SingletonBehaviour<TouchSteering>.Instance.extraTimeButton.gameObject.SetActive(TimeControler.extra_time);

		// The score is only shown in time-attack mode.
		scoreObject.SetActive( SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.TIME_ATACK );

	}

	void Awake()
	{
		
		_instance = this;
		// The parent must hold a TouchSteering component for this line to work.
		touchSteeringWheelMaxSize = transform.parent.GetComponent<TouchSteering>().steeringWheel.transform.localScale;

		// Saved size is clamped to 0.2–1 and angle to 90–360, so a bad stored value cannot break
		// the wheel.
		sizeSteeringWheel = PlayerPrefs.GetFloat( "stWhSi", 0.5f );
		if( sizeSteeringWheel < 0.2f )
		{
			
			sizeSteeringWheel = 0.2f;
			
		}
		
		if( sizeSteeringWheel > 1 )
		{
			
			sizeSteeringWheel = 1;
			
		}
		
		angleSteeringWheel = PlayerPrefs.GetFloat( "stWhAn", 120 );
		if( angleSteeringWheel < 90 )
		{
			
			angleSteeringWheel = 90;
			
		}
		
		if( angleSteeringWheel > 360 )
		{
			
			angleSteeringWheel = 360;
			
		}
		SetSteeringWheel();

		// Accelerometer steering is the default when no control type is saved.
		controlType = (ControlType)PlayerPrefs.GetInt( "control_type", (int)ControlType.ACCEL );

		if( controlType == ControlType.ACCEL )
		{

			SingletonBehaviour<TouchSteering>.Instance.ChangeToAccelSteering();

		}
		else
		{

			SingletonBehaviour<TouchSteering>.Instance.ChangeToButtonSteering();

		}
	}

	public void SetWheelControls()
	{
		controlType = ControlType.ACCEL;
		PlayerPrefs.SetInt( "control_type", (int)controlType );
		SingletonBehaviour<TouchSteering>.Instance.ChangeToAccelSteering();
	}

	public void SetButtonControls()
	{
		controlType = ControlType.BUTTONS;
		PlayerPrefs.SetInt( "control_type", (int)controlType );
		SingletonBehaviour<TouchSteering>.Instance.ChangeToButtonSteering();
	}

	public void ChangeSteeringWheelSize()
	{
		sizeSteeringWheel += 0.1f;
		// The 1.01 limit tolerates float drift: 0.9 steps to about 1.0 and stays, then 1.1 wraps
		// to 0.2.
		if( sizeSteeringWheel > 1.01f )
		{
			sizeSteeringWheel = 0.2f;
		}
		PlayerPrefs.SetFloat( "stWhSi", sizeSteeringWheel );
		SetSteeringWheel();
	}

	public void ChangeSteeringWheelAngle()
	{
		angleSteeringWheel += 30;
		// From the default 120 the angle goes 150, 180, and so on up to 360, then wraps to 90.
		if( angleSteeringWheel > 360 )
		{
			angleSteeringWheel = 90;
		}
		PlayerPrefs.SetFloat( "stWhAn", angleSteeringWheel );
		SetSteeringWheel();
	}

	void SetSteeringWheel()
	{
		// A size of 0.5 makes the wheel half of its first scale on every axis.
		SingletonBehaviour<TouchSteering>.Instance.steeringWheel.localScale = touchSteeringWheelMaxSize * sizeSteeringWheel;
		SingletonBehaviour<TouchSteering>.Instance.maxAngle = angleSteeringWheel;
	}

	// Use this for initialization
	void Start () 
	{
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

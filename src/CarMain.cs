using UnityEngine;

/// <summary>
/// Drives the current car: in a race with the touch steering's values, in the menus by the flags the
/// menu views set.
/// </summary>
public class CarMain : SingletonBehaviour<CarMain>
{
	public static bool constantBrake;
	public static bool constantMaxStear;
	public static bool inMenuCarMove;

	public bool reverse;
	public float menuGas = 0.3f;

	public void SetStartPosition(Transform start)
	{
		CurrentCar.transform.position = start.position;
		CurrentCar.transform.rotation = start.rotation;
		CurrentCar.rigidBody.velocity = Vector3.zero;
		CurrentCar.rigidBody.angularVelocity = Vector3.zero;
	}

	/// <summary>
	/// Puts the car back in drive with every pedal released.
	/// </summary>
	public void Gas()
	{
		reverse = false;
		CarControl control = CurrentCar.carControl;
		control.gasInput = 0;
		control.brakeInput = 0;
		control.handBrakeInput = 0;
	}

	/// <summary>
	/// Loads the saved paint, upgrade and rims of the current car.
	/// </summary>
	public void SelectCar()
	{
		CurrentCar.gameObject.GetComponent<ChangeCarpaint>().Load();
		CurrentCar.gameObject.GetComponent<CarUpgrades>().Load();
		SingletonBehaviour<RimsContainer>.Instance.Load();
	}

	void FixedUpdate()
	{
		CarControl control = CurrentCar.carControl;
		GameplayManager gameplay = SingletonBehaviour<GameplayManager>.Instance;

		if (gameplay.gameplayOn)
		{
			TouchSteering steering = SingletonBehaviour<TouchSteering>.Instance;
			control.steerInput = steering.steerValue;
			control.gasInput = reverse ? -steering.gasValue : steering.gasValue;
			control.brakeInput = steering.breakValue;
			control.handBrakeInput = steering.handBreakValue;
		}
		else
		{
			control.steerInput = constantMaxStear ? 1 : 0;
			control.gasInput = inMenuCarMove ? menuGas : 0;
			control.brakeInput = constantBrake ? 1 : 0;
			control.handBrakeInput = 0;
		}
	}
}

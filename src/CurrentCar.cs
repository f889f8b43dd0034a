using UnityEngine;

/// <summary>
/// The car chosen in CarsContainer and its parts.
/// </summary>
public static class CurrentCar
{
	public static Car car { get { return SingletonBehaviour<CarsContainer>.Instance.current; } }
	public static CarParametrs carParametrs { get { return car.car; } }
	public static CarControl carControl { get { return car.carControl; } }
	public static CarVisual carVisual { get { return car.car.GetComponent<CarVisual>(); } }
	public static GameObject gameObject { get { return car.car.gameObject; } }
	public static Transform transform { get { return car.car.transform; } }
	public static Rigidbody rigidBody { get { return car.car.rigidbody; } }

	/// <summary>
	/// Points the chase camera at the current car.
	/// </summary>
	public static void Refresh()
	{
		Camera.main.GetComponent<CamSmoothFollow>().target = transform;
	}
}

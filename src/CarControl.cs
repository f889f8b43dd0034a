using UnityEngine;

/// <summary>
/// Handling of a car on its Rigidbody: the motor pushes along the car, brakes slow it, the front
/// wheels turn it by steerMax, and each axle's grip takes away sideways speed. The hand brake frees
/// the rear, so the car slides; sliding wears the tyres.
/// </summary>
public class CarControl : MonoBehaviour
{
	public float steerInput;
	public float gasInput;
	public float brakeInput;
	public float handBrakeInput;

	public float steerMax = 60f;
	public float motorMax = 2f;
	public float brakeForceFactor = 8f;
	public float frontSidewaysGrip = 1f;
	public float rearSidewaysGrip = 0.4f;
	public float Negatyw = 1f;

	public float wheelBase = 2.5f;
	public float acceleration = 6f;
	public float topSpeed = 50f;

	public float forwardSpeed;

	public void Restart()
	{
		steerInput = 0;
		gasInput = 0;
		brakeInput = 0;
		handBrakeInput = 0;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}

	void FixedUpdate()
	{
		float dt = Time.deltaTime;
		Vector3 local = transform.InverseTransformDirection(rigidbody.velocity);

		// The body turns while the speed keeps its direction, so the car slides. The grip, mostly
		// at the rear, which the hand brake frees, takes the sideways speed away, at most as much a
		// second as it holds; it never adds to the forward speed.
		float rearGrip = rearSidewaysGrip * (1 - 0.8f * handBrakeInput);
		float frontGrip = frontSidewaysGrip * (1 + 0.1f * Negatyw);
		local = new Vector3(Mathf.MoveTowards(local.x, 0, (frontGrip + 8 * rearGrip) * 6 * dt), 0, local.z);

		// Motor, brakes and rolling resistance act along the car.
		local.z += gasInput * motorMax * acceleration * dt;
		local.z = Mathf.Clamp(local.z, -topSpeed / 4, topSpeed * motorMax / 2);
		float brake = (brakeInput + 0.3f * handBrakeInput) * brakeForceFactor + (gasInput == 0 ? 1 : 0);
		local.z = Mathf.MoveTowards(local.z, 0, brake * dt);

		// The front wheels turn the car within what the grip holds; a free rear swings further.
		float maxYaw = (frontGrip + rearGrip) * 2 * (1 + 2 * handBrakeInput);
		float yaw = Mathf.Clamp(local.z * Mathf.Sin(steerInput * steerMax * Mathf.Deg2Rad) / wheelBase, -maxYaw, maxYaw);

		forwardSpeed = local.z;
		rigidbody.velocity = transform.TransformDirection(local);
		rigidbody.angularVelocity = new Vector3(0, Mathf.Lerp(rigidbody.angularVelocity.y, yaw, 5 * dt), 0);

		if (SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
			SingletonBehaviour<TiresManager>.Instance.Use(Mathf.Clamp01(Mathf.Abs(local.x) / 10));
	}
}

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
	public float topSpeed = 30f;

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
		local.y = 0;

		local.z += gasInput * motorMax * acceleration * dt;
		local.z = Mathf.Clamp(local.z, -topSpeed / 4, topSpeed * motorMax / 2);
		float brake = Mathf.Max(brakeInput, handBrakeInput * 0.3f) * brakeForceFactor * dt;
		local.z = Mathf.MoveTowards(local.z, 0, brake);

		// The rear lets go under the hand brake; negative camber adds grip to the front.
		float rearGrip = rearSidewaysGrip * (1 - 0.8f * handBrakeInput);
		float frontGrip = frontSidewaysGrip * (1 + 0.1f * Negatyw);
		float grip = (frontGrip + rearGrip) * 2;
		float slide = Mathf.Abs(local.x);
		local.x = Mathf.Lerp(local.x, 0, grip * dt * 2);

		// Yaw follows the front wheels; a loose rear adds to it, so the car swings out.
		float wanted = local.z * Mathf.Sin(steerInput * steerMax * Mathf.Deg2Rad) / wheelBase;
		float yaw = Mathf.Lerp(rigidbody.angularVelocity.y, wanted * (1 + (1 - rearGrip / (rearSidewaysGrip + 0.001f))), (frontGrip + rearGrip) * dt * 4);

		// The swing throws the rear sideways.
		local.x -= yaw * (1 - rearGrip) * dt * Mathf.Abs(local.z) * 0.5f;

		forwardSpeed = local.z;
		rigidbody.velocity = transform.TransformDirection(local);
		rigidbody.angularVelocity = new Vector3(0, yaw, 0);

		if (SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
			SingletonBehaviour<TiresManager>.Instance.Use(slide);
	}
}

using UnityEngine;

public class SuspensionTest : MenuButton
{
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public override void OnTouch()
	{
		// Pushes the car upward only while its local height is below 0.1.
		if(CurrentCar.transform.localPosition.y<0.1f)CurrentCar.transform.rigidbody.AddForce(CurrentCar.transform.up*170000f);
 
	}
}

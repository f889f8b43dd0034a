using UnityEngine;

public class ChangeSteeringWheelAngle : MenuButton
{
	TextMesh text;
	
	void Awake()
	{
		text = GetComponent<TextMesh>();	
	}
	
	// Use this for initialization
	void Start ()
	{
		UpdateText();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void UpdateText()
	{
		// The angle is shown rounded to a whole number.
		text.text = GuiManager.instance.angleSteeringWheel.ToString("F0");
	}

	public override void OnTouch ()
	{
		GuiManager.instance.ChangeSteeringWheelAngle();
		UpdateText();
	}
}

using UnityEngine;

public class ChangeSteeringWheelSize : MenuButton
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
		// Size is a fraction, e.g. 0.85 shows as "85%".
		text.text = (GuiManager.instance.sizeSteeringWheel * 100).ToString("F0") + "%";
	}

	public override void OnTouch ()
	{
		GuiManager.instance.ChangeSteeringWheelSize();
		UpdateText();
	}
}

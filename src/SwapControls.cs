/*
 * A button that cycles the control scheme through controlStrings, starting from the GUI manager's
 * current control type. Index 0 shows the wheel and sets wheel controls. Index 1 shows the buttons
 * and sets button controls. Any other index only changes the label.
 */
using UnityEngine;

public class SwapControls : MenuButton 
{
	public Transform buttons;
	public Transform wheel;
	
	public string[] controlStrings;
	int id=0;
	
	// Use this for initialization
	void Start () 
	{
		Load();
		GetComponent<TextSwap>().Swap(controlStrings[id]);
		SetText();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void Load()
	{
		id=(int)GuiManager.instance.controlType;		
	}	
	
	void IterId()
	{
		id=(id+1)%controlStrings.Length;
	}
	
	
	public void SetText()
	{
		GetComponent<TextSwap>().Swap(controlStrings[id]);
		if(id==0)
		{
			wheel.gameObject.SetActive(true);
			buttons.gameObject.SetActive(false);
			GuiManager.instance.SetWheelControls();
		}
		else if(id==1)
		{
			wheel.gameObject.SetActive(false);
			buttons.gameObject.SetActive(true);
			GuiManager.instance.SetButtonControls();
		}
	}
	
	
	
	public override void OnTouch()
	{
		IterId();
		SetText();		
	}
}

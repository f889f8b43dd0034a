/*
 * Shows the time shift value to four decimals, with an optional bullet time prefix. It refreshes
 * whenever the main-menu dispatcher raises the time shift message id.
 */
using UnityEngine;

public class TimeShiftText : MonoBehaviour 
{
	TextMesh text ;
	public bool prefix=false;
	int id = (int)EventIDMainMenu.TIMESHIFT_MESSAGE;
	
	void Awake()
	{
		text= GetComponent<TextMesh>();
		EventDispatcherMainMenu.Update+=UpdateText;
		UpdateText(id);
	}

	void OnDestroy()
	{
		EventDispatcherMainMenu.Update-=UpdateText;
	}
	
	void UpdateText(int _id)
	{
		if(_id==id)
		{
			string msg=string.Empty;
			if(prefix)msg="BULLET TIME: ";
			text.text=msg+TimeControler.timeShift.ToString("F4");
		}
	}
	
	void Update () 
	{
	
	}
}

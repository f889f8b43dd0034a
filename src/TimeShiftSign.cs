/*
 * Drives a mesh indicator from the time shift state. The tint is green while time shift is on and
 * red while it is off. The fill is set to one minus the normalized time shift, and the inverted
 * indicator is held at zero.
 */
using UnityEngine;

public class TimeShiftSign : MonoBehaviour 
{
	public MeshSpoot meshSpot;
	public MeshSpoot meshSpotInvert;
	float timeScale;
	// Use this for initialization
	void Start () 
	{
		meshSpot.selfControl=false;
		meshSpot.powTime=false;
	}
	
	void OnEnable()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(TimeControler.timeShiftOn)meshSpot.renderer.material.SetColor("_TintColor",new Color(0.1f,1,0.1f,1));
		else meshSpot.renderer.material.SetColor("_TintColor",new Color(1,0f,0.0f,1f));
		meshSpot.time=1-TimeControler.normalized_timeShift;
		meshSpotInvert.time=0;
	}
}

/*
 * Places a HUD root one unit in front of a parent object, refreshes every child HUD element, then
 * offsets and orients itself in the parent's frame and becomes the parent's child so it follows it
 * afterwards.
 */
using UnityEngine;

/// <summary>
/// Wykorzystanie Szablon: HudController
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("GUI/GUIPositionController")]
public class GUIPositionController : MonoBehaviour
{
	public GameObject parent;

	public Vector3 PositionOffset = Vector3.zero;
	
	void Start ()
	{
		// A rough first placement so children measure from near the final spot; UpdateController
		// below sets the exact position.
		Vector3 pos = parent.transform.position;
		pos += parent.transform.forward;
		transform.position = pos;
		
		//UPDATE Elements
		HudElementController[] eList =  GetComponentsInChildren<HudElementController>();
		foreach (HudElementController e in eList) {
			e.UpdateElement();
		}

		SetControllerPosition();
	}
	
	void Update ()
	{
	}
	
	public void SetControllerPosition()
	{
		UpdateController();
		// Reparenting after positioning keeps the computed world pose, so the object then moves
		// with the parent.
		transform.parent = parent.transform;
    }
	
	public void UpdateController()
	{
		if (parent != null) {
			Vector3 pos = parent.transform.position;
			pos += parent.transform.forward;
			// The offset is applied along the parent's own axes, e.g. (0, 0.2, 0) moves the object
			// 0.2 units along parent.up.
			pos += (PositionOffset.x * parent.transform.right) + (PositionOffset.y * parent.transform.up) + (PositionOffset.z * parent.transform.forward);
			transform.position = pos;
		
			// Points the object's forward opposite the parent's forward, so its face turns back
			// toward the parent.
			transform.LookAt(transform.position - 	parent.transform.forward, parent.transform.up);
		}
	}
}

/*
 * Positions a HUD element either at a screen edge or corner of a camera's viewport or beside a
 * parent object's rendered bounds, with extra offsets in both cases. It moves only when
 * UpdateElement is called from outside; its own Start and Update do nothing.
 */
using UnityEngine;

/// <summary>
/// Wykorzystanie Szablon: HudController
/// </summary>
[AddComponentMenu("Utilities/HudElementController")]
[ExecuteInEditMode]
public class HudElementController : MonoBehaviour
{
	//INSPECTOR!!!	
	public Transform ParentObject;
	public Camera parentCamera;
	
	public bool IsHeightRelative = false;
	public bool IsWidthRelative = false;
	
	public bool IsScreenAligned = false;
	public BorderPart AlignPosition = BorderPart.LeftBottom;
	
	public Vector3 ObjectRelativeOffset = Vector3.zero;
	public Vector3 ScreenPositionOffset = Vector3.zero;

	public float WidthScale = 1.0f;
	public float HeightScale = 1.0f;
	
	/// <summary>
	/// Any value set here is overwritten by UpdateElement.
	/// </summary>
	public float Zdistance = 0.8f; //!< Values between nearClip and farClip.
	public float ZdistanceOffset = 0.0f; //!< Values between nearClip and farClip.
	//CONSTS
	public enum BorderPart
	{
		LeftBottom,LeftMiddle, LeftTop, 
		TopMiddle,
		RightTop, RightMiddle, RightBottom, 
		BottomMiddle
	}

	public bool Updated;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	public void UpdateElement()
	{
		// Depth is rebuilt on each call from the near clip plane, so the element sits just past it
		// by ZdistanceOffset.
		Zdistance = parentCamera.nearClipPlane + ZdistanceOffset;
		
		// Screen alignment wins over pinning; with neither set and no parent object, the position
		// is left as is.
		if(IsScreenAligned)
		{
			transform.position = AlignToScreen();
		}
		else if(ParentObject != null)
		{
			transform.position = PinToObject();
		}
	}
	
	Vector3 AlignToScreen()
	{
		Vector3 rel =  Vector3.zero;
		switch(AlignPosition)
		{
			case BorderPart.LeftBottom: 	rel = new Vector3(0.0f, 0.0f, Zdistance); break;
			case BorderPart.LeftMiddle: 	rel = new Vector3(0.0f, 0.5f, Zdistance); break;
			case BorderPart.LeftTop:		rel = new Vector3(0.0f, 1.0f, Zdistance); break;			
			
			case BorderPart.TopMiddle:  	rel = new Vector3(0.5f, 1.0f, Zdistance); break;
			
			case BorderPart.RightTop:   	rel = new Vector3(1.0f, 1.0f, Zdistance); break;			
			case BorderPart.RightMiddle:	rel = new Vector3(1.0f, 0.5f, Zdistance); break;
			case BorderPart.RightBottom:	rel = new Vector3(1.0f, 0.0f, Zdistance); break;			
			
			case BorderPart.BottomMiddle:	rel = new Vector3(0.5f, 0.0f, Zdistance); break;
		}
		// Viewport x and y run 0 to 1 across the screen, so RightTop with offset (-0.1, -0.1, 0)
		// lands 10% in from the top-right corner at depth Zdistance.
		return parentCamera.ViewportToWorldPoint(rel + ScreenPositionOffset);
	}
	
	Vector3 PinToObject()
	{
		Vector3 goff = Vector3.zero;
		// With no renderer on the parent, goff stays zero and only the offset below is applied,
		// measured from the world origin.
		if(ParentObject.renderer != null)
		{
			Bounds b = ParentObject.renderer.bounds;
			float w = b.size.x;
			float h = b.size.y;
			
			//Dodanie offsetu dla pozycji etykieta
			goff = ParentObject.position;
			if(IsWidthRelative)
			{
				// Moves along the parent's right axis by the bounds width times the scale, e.g.
				// width 2 and WidthScale 0.5 give one unit.
				goff += ParentObject.transform.right * w * WidthScale;
			}
			if(IsHeightRelative)
			{
				goff += ParentObject.transform.up * h * HeightScale;
			}
		}
		// ObjectRelativeOffset is rotated and scaled by this element's own transform before it is
		// added.
		return goff + transform.localToWorldMatrix.MultiplyVector(ObjectRelativeOffset);
	}
}

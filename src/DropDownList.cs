/*
 * Drop-down button that shows or hides a stack of objects below itself and lays them out by their
 * spacing. Its cursor slides to the bottom of the open stack or back to the anchor. Opening one
 * list broadcasts through the static OnShow, and every other enabled list closes. In the editor
 * the layout is redone every frame.
 */
using System;

using Stuff.Patterns;

using UnityEngine;

using Object = UnityEngine.Object;

[ExecuteInEditMode]
public class DropDownList : MenuButton
{
	public bool drop_state;
	
	public GameObject up_anchor;
	public GameObject cursor;
	
	public static Action<DropDownList> OnShow;
	
	public ObjectWithSpacing[] toShow;
	
	Vector3 cursor_Spacing = Vector3.zero;
	
	void Start ()
	{
	}
	
	void OnOtherShow(DropDownList other)
	{
		if (other != this)
		{
			drop_state = false;
			OnChangedState();
		}
	}
	
	void OnEnable()
	{
		OnShow += OnOtherShow;
		if (Application.isPlaying)
		{
			drop_state = false;
			cursor.transform.position = up_anchor.transform.position;
		}
		else
			Update();

		OnChangedState();
	}
	
	void OnDisable()
	{
		OnShow -= OnOtherShow;
	}
	
	void Update ()
	{
		float f = 1f;
		if (Application.isPlaying)
		{
			// In play mode the cursor eases at 20 * deltaTime per frame. In the editor f stays 1,
			// so the cursor snaps into place.
			f = Time.deltaTime*20;
		}
		else
			OnChangedState();
		
		if (drop_state == true)
		{
			cursor.transform.localPosition = Vector3.Lerp(cursor.transform.localPosition, cursor_Spacing, f);
		}
		else
		{
			cursor.transform.localPosition = Vector3.Lerp(cursor.transform.localPosition, up_anchor.transform.localPosition, f);
		}
	}
	
	void OnChangedState()
	{
		if (drop_state == true && OnShow != null)
			OnShow(this);
		
		// Offsets add up down the stack: with its own down of 1 and one item with up 0.5 and down
		// 0.5, the item sits at y -1.5 and the cursor target at -2.
		float accu = GetComponent<ObjectWithSpacing>().down;

		foreach (ObjectWithSpacing drop in toShow)
		{
			drop.gameObject.SetActive(drop_state);
			
			// Hidden items take no space in the stack.
			if (!drop.gameObject.activeSelf)
				continue;
			
			accu += drop.up	;
			Vector3 v = drop.gameObject.transform.localPosition;
			v = new Vector3(v.x, -accu, v.z);
			
			drop.gameObject.transform.localPosition = v;
			accu += drop.down;
		}
		
		cursor_Spacing = new Vector3(up_anchor.transform.localPosition.x, -accu, up_anchor.transform.localPosition.z);
	}
	
	public override void OnTouch()
	{
		drop_state = !drop_state;
		OnChangedState();
	}
}

/*
 * Only stores public up and down values; its Update does nothing, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObjectWithSpacing : MonoBehaviour
{
	public float up;
	public float down;
	
	void Update() {
		
	}
}

using UnityEngine;

/// <summary>
/// Frame around a choice; marked takes the active colour of ColorManager.
/// </summary>
public class Border : MonoBehaviour
{
	public bool marked;

	public void SetBorder()
	{
		renderer.material.color = marked ? SingletonBehaviour<ColorManager>.Instance.activeBorderColor : SingletonBehaviour<ColorManager>.Instance.inactiveBorderColor;
	}
}

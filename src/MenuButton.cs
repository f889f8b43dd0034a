using UnityEngine;

/// <summary>
/// Base of every button: TalvemexInputManager calls OnTouch when a touch begins on its collider and
/// OnHold while the touch is held.
/// </summary>
public class MenuButton : MonoBehaviour
{
	public virtual void OnTouch()
	{
	}

	public virtual void OnHold()
	{
	}
}

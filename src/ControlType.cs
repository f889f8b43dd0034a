/// <summary>
/// Saved as an int: 0 tilt (the wheel), 1 buttons.
/// </summary>
public enum ControlType
{
	ACCEL,
	BUTTONS
}

/// <summary>
/// One callback, OnTouch, that every implementing class must supply.
/// </summary>
public interface IDelegateForButton
{
	void OnTouch();
}

using UnityEngine;

/// <summary>
/// One tuning row of the current car: a bar and the value of its stat, with plus and minus buttons.
/// </summary>
public class Bar_CarStats : MonoBehaviour
{
	public static System.Action UpdateBar;

	public CarStatEnum type;
	public Transform bar;
	public TextMesh value;
	public ButtonWithDelegate plus;
	public ButtonWithDelegate minus;

	CarStat stat { get { return CurrentCar.car.carStat(type); } }

	void Awake()
	{
		plus.OnTouchAction += Increse;
		minus.OnTouchAction += Decrese;
	}

	void OnEnable()
	{
		UpdateBar += Refresh;
		CarStat.UpdateStatHandler_Add(Refresh, type);
		Refresh();
	}

	void OnDisable()
	{
		UpdateBar -= Refresh;
		CarStat.UpdateStatHandler_Minus(Refresh, type);
	}

	void Increse()
	{
		stat.Increse();
	}

	void Decrese()
	{
		stat.Decrese();
	}

	void Refresh()
	{
		bar.localScale = new Vector3(stat.relativeValue, 1, 1);
		value.text = stat.ToString("F2");
	}
}

using UnityEngine;

/// <summary>
/// Sits on a car's object; id_prefsCopy is the car's id_prefs, copied when the car list is built.
/// </summary>
public class CarParametrs : MonoBehaviour
{
	public int id_prefsCopy;
}

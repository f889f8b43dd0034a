using UnityEngine;

/// <summary>
/// The four wheels of a car, each with a MeshFilter and its rim as first child.
/// </summary>
public class CarVisual : MonoBehaviour
{
	public Transform MeshFL;
	public Transform MeshFR;
	public Transform MeshRL;
	public Transform MeshRR;
}

/*
 * Each frame, this turns the object to face the attractor about the vertical axis only. It also
 * blinks the first child's colour: the first quarter of every second uses one colour, and the rest
 * of that second uses another.
 */
using UnityEngine;

public class SpootArrowOnHud : MonoBehaviour {
	public GameObject attractor;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		arrow = transform.GetChild(0).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(attractor != null)
		transform.LookAt(attractor.transform.position);
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		
		if(Time.time - (int)Time.time < 0.25f)
		{
			arrow.renderer.material.SetColor("_Color", new Color(1f,0.019607844f,0.05f,0.7921569f));
		}else
		{
			arrow.renderer.material.SetColor("_Color", new Color(0.2f,0.3529412f,0.33f,0.4f));
		}
	}
}

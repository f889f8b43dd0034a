/*
 * Sets a color on this object's material once at start: an explicit color or a grey. It goes to
 * the tint property when tint is set.
 */
using UnityEngine;

public class ChangeIntensityToMax : MonoBehaviour
{
	public Color color;
	
	public bool tint;
	public bool colorChange;
	public float blackness;
	public float alpha = 1;
	
	// Use this for initialization
	void Start ()
	{
		string property = "_Color";
		
		if (tint)
			property = "_TintColor";
		
		// The default grey comes from blackness: 0.25 gives (0.75, 0.75, 0.75, alpha).
		if (!colorChange)
			renderer.material.SetColor(property, new Color(1 - blackness, 1 - blackness, 1 - blackness, alpha));
		else 
			renderer.material.SetColor(property, color);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}

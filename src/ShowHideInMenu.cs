/*
 * Menu listener that, when its id is shown, can open a notification window, squash itself
 * horizontally and let Update grow it back to its original scale. It also re-parents
 * ObjectsToAnchor under itself. Update can animate the texture tiling to match the object's
 * aspect, with a slight pulse.
 */
using UnityEngine;
using Stuff;

public class ShowHideInMenu : MenuObjectListener 
{
	public bool debug_trace;
	public GameObject[] ObjectsToAnchor;
    public ExtraNotificationWindow windowToShow;
	public bool rescale;
	private Vector3 scale;
	public float rescaleSpeed = 10;
    public bool showOnAnchor = true;
    public float aspect = 1;
    public bool rescaleTile;


	void  Awake() 
	{
		GetIdFromCamera();
		EventDispatcherMainMenu.Show += Show;
		EventDispatcherMainMenu.Hide += Hide;	
		// The scale captured at wake is the target that the rescale animation returns to.
		scale = transform.localScale;
	}
	
	public override void OnShow()
	{
        if (debug_trace)
        {
            Debug.Log("ShowHideInMenu: " + name + " " + id);
        }
    
		if(windowToShow != null)
		{
            
            SingletonBehaviour<ExtraNotification>.Instance.ShowSomething(windowToShow);
		}
		// Width drops to a thousandth of its value; Update then lerps it back toward the stored
		// scale.
		if(rescale)
			transform.localScale = Vector3.right * 0.001f * transform.localScale.x + 
			Vector3.up * transform.localScale.y +
			Vector3.forward * transform.localScale.z;
        
		foreach(var obj in ObjectsToAnchor)
		{
			// Anchored objects move under this object; with showOnAnchor they are also activated
			// at unit scale.
			obj.SetParentAndResetTransform(gameObject, false);
            if (showOnAnchor)
            {
                obj.SetActive(true);
                obj.transform.localScale = Vector3.one;
            }
		}
		
	}

    void Update()
    {
        if(rescale)
		transform.localScale = Vector3.Lerp(transform.localScale, scale, rescaleSpeed*Time.deltaTime);
        if (rescaleTile)
        {
            // Example: aspect 1 and scale (2,1) give (2,1), divided by 2 to (1,0.5), so the larger
            // axis tiles once. The sine term then scales the result by a factor between 1 and
            // 1.04.
            Vector2 vector = aspect * transform.localScale.x * Vector2.right +
               transform.localScale.y * Vector2.up;
            float m = Mathf.Max(vector.x, vector.y);
            // Skips the division when both axes are zero.
            if (m != 0)
            {
                vector /= m;
            }
            vector *= 1f + (1 + Mathf.Sin(Time.time * 3.15f * 0.25f)) * 0.02f;
            
            renderer.material.SetTextureScale("_MainTex", vector);
        }
    }
}

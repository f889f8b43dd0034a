/*
 * Base for menu objects that activate or deactivate themselves on the dispatcher's Show and Hide
 * events, matching an id read from the parent CameraMenuParametrs. A superId above 100 lets an
 * object also appear for a second id, and onlyHide objects ignore Show. SelfEventDisp lets an
 * object fire the dispatcher for its own ids while ignoring the echoed events itself.
 */
using UnityEngine;
using Stuff;

public abstract class MenuObjectListener : MonoBehaviour {

	public bool onlyHide;
	public int id = 0;
	public int superId = 0;

	protected void GetIdFromCamera()
	{
		id = gameObject.Get_From_Parents<CameraMenuParametrs>().id;
	}
    private volatile bool selfEventDisp;

	protected void Show (int _id) 
	{
        // selfEventDisp is true only inside SelfEventDisp, so this object skips the events it has
        // just raised.
        if (selfEventDisp || onlyHide)
			return;
        if (superId > 100 && _id == superId)
        {
            gameObject.SetActive(true);
            OnShow();
        }
		if(_id == id)
		{
			gameObject.SetActive(true);
			OnShow();
		}
	}
	protected void Hide (int _id) 
	{
        if (selfEventDisp)
			return;

		if(id == _id)
		{
			gameObject.SetActive(false);
		}
	}
	

	public abstract void OnShow();

	// Each listener subscribes Show and Hide in its Awake; a destroyed one stops listening.
	void OnDestroy()
	{
		EventDispatcherMainMenu.Show -= Show;
		EventDispatcherMainMenu.Hide -= Hide;
	}

    public void ShowSelf()
    {
        Show(id);
    }
    public void HideSelf()
    {
        Hide(id);
    }
    public void SelfEventDisp()
    {
        selfEventDisp = true;
        // superId is above 100, so showing it hides nothing; the following OnShow(id) performs any
        // exclusive switch.
        if(superId > 100)
            EventDispatcherMainMenu.Instance.OnShow(superId);
       
        EventDispatcherMainMenu.Instance.OnShow(id);
        selfEventDisp = false;
    }
}

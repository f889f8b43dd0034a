/*
 * Shows or hides this object on gameplay-help events matched by id, and each frame turns it toward
 * the main camera about the vertical axis only.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    public int superId;
    public int id;
	
	void Start() 
    {
	}
    void Awake()
    {
        EventDispatcherGameplayHelp.Show += Show;
        EventDispatcherGameplayHelp.Hide += Hide;
    }
    void OnDestroy()
    {
        EventDispatcherGameplayHelp.Show -= Show;
        EventDispatcherGameplayHelp.Hide -= Hide; 
    }
    void Show(int _id)
    {
        // A superId above 100 works as a group id, so an event carrying it also shows this object;
        // Hide reacts only to the object's own id.
        if ((superId > 100) && (_id == superId))
            gameObject.SetActive(true);
        if (id == _id)
            gameObject.SetActive(true);
    }
    void Hide(int _id)
    {
        if (id == _id)
            gameObject.SetActive(false);
    }
    void Update() 
    {
        transform.LookAt(Camera.main.transform.position);
        // Drops pitch and roll and adds half a turn about Y, so the object stays upright with its
        // local -Z side toward the camera.
        transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y + 180, 0);
	}
}

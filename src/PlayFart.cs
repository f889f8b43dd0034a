/*
 * Plays this object's AudioSource each time the button is touched.
 */
using UnityEngine;

public class PlayFart : MenuButton
{
    public AudioSource source;
    
	void Start () 
    {
        source = GetComponent<AudioSource>();
	}

    public override void OnTouch()
    {
        Debug.Log("FDSFP");
        source.Play();
    }
}

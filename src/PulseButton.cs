/*
 * Fades the material alpha and scales the object between 0.9 and 1.2 on sine waves of about a
 * two-second period; offset shifts the scale phase against the fade.
 */
using UnityEngine;

public class PulseButton : MonoBehaviour {

    public float offset = 0;

    // Update is called once per frame
    void Update()
    {
        float a = 0.5f*(Mathf.Sin(3.14f*Time.time)+1);
        float b = 0.5f * (Mathf.Sin(offset+3.14f * Time.time) + 1); 

        renderer.material.SetColor("_Color",new Color(1, 1, 1, a));
        transform.localScale = (b*0.3f+0.9f)*Vector3.one;
    }
}

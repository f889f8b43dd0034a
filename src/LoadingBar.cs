/*
 * Tints this object's material once at start, then each frame spins the material's shader rotation
 * with time.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {
    public Color color;
    private float rotateSpeed = 60f;

   public LoadingBar () {
	
	}
	
	void Start () 
    {
        renderer.material.SetColor("_TintColor",color);
	}

    void Update()
    {
        Vector3 center = Vector3.one * 0.5f;

        Quaternion r = Quaternion.Euler(0, 0, Time.time * rotateSpeed);
        Matrix4x4 m1 = Matrix4x4.TRS(Vector3.zero, r, Vector3.one);
        Matrix4x4 m2 = Matrix4x4.TRS(-center, Quaternion.identity, Vector3.one);
        Matrix4x4 m3 = Matrix4x4.TRS(center, Quaternion.identity, Vector3.one);


        // Read right to left: shift by minus half, rotate about Z, shift back, so the spin pivots
        // at (0.5, 0.5, 0.5) rather than the origin.
        renderer.material.SetMatrix("_Rotation", m3 * m1 * m2);                         
    }
}

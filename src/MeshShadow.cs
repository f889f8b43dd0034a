/*
 * Reshapes this object's mesh every frame into a flat shape cast away from a direction transform.
 * The second half of the vertices is rebuilt from the first half, blended toward reference mesh m2
 * or m3 depending on which side the direction faces, then pushed along the direction's ground
 * projection. UVs are recomputed from the new positions. The object is pinned just above ground
 * level, following only its parent's yaw and roll.
 */
using UnityEngine;

public class MeshShadow : MonoBehaviour
{

    MeshFilter mf;
    MeshFilter mf2;
    MeshFilter mf3;
    
    public GameObject m2, m3;

    int count;

    Vector3[] verticles;
    Vector2[] uv;
    int[] triangles;

    public Transform direction;
    public int k;
    public float high = 10f;
    public float scale = 1f;

    void Awake()
    {
    }

	void Start () 
    {
        mf = GetComponent<MeshFilter>();
        mf2 = m2.GetComponent<MeshFilter>();
        mf3 = m3.GetComponent<MeshFilter>();

        // Copied once; the first half of this array is never changed afterwards and stays the base
        // for the second half on every frame.
        count = mf.mesh.vertexCount;
        verticles = new Vector3[count];
        for (int i = 0; i < count; i++)
        {
            verticles[i] = mf.mesh.vertices[i];
        }

        uv = mf.mesh.uv;

	}

    void LateUpdate()
    {

        Vector3 front;

        front = transform.parent.transform.InverseTransformDirection(direction.rotation * Vector3.forward);            
       // Keeps only the horizontal part of the direction's forward in parent space, scaled by
       // high: forward (0.6, -0.8, 0) with high 10 gives (6, 0, 0).
       front = (high * (Vector3.forward * front.z + Vector3.right * front.x));
       // The sign tells whether the direction's right agrees with the parent's right, and the size
       // tells how far to blend toward m2 (positive) or m3 (negative).
       float rig = Vector3.Dot(direction.rotation * Vector3.right, transform.parent.transform.right);
        
            
        // Vertex i pairs with vertex i - count/2, so the mesh must hold two matching halves, and
        // m2 and m3 need at least count/2 vertices.
        for (int i = count / 2; i < count; i++)
        {
            if (rig < 0)
            {
                verticles[i] = (Vector3.Lerp(verticles[i - count / 2], mf3.mesh.vertices[i - count / 2], -rig) + front);
            }
            else
            {
                verticles[i] = (Vector3.Lerp(verticles[i - count / 2], mf2.mesh.vertices[i - count / 2], rig) + front);
            }
        }

        for (int i = 0; i < count; i++)
        {
            // Planar mapping from x and z: with scale 1, a vertex at (1, 0, 1) gets UV (0.5, 0.5).
            uv[i] = new Vector2(verticles[i].x - 0.5f * scale, verticles[i].z - 0.5f * scale)/scale;
        }
        
        mf.mesh.uv = uv;
        mf.mesh.vertices = verticles;
        // Sets world height to 0.015, so the shape sits just above y = 0.
        transform.position = transform.position.x * Vector3.right + transform.position.z * Vector3.forward + Vector3.up * 0.015f;
        transform.localRotation = Quaternion.identity;
        transform.rotation = Quaternion.Euler(transform.parent.rotation.eulerAngles.y * Vector3.up + transform.parent.rotation.eulerAngles.z * Vector3.forward);
    }
}

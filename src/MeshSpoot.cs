/*
 * Builds a seven-vertex fan shaped like a square on the XZ plane and animates it like a pie wipe,
 * also in edit mode. As time goes from 0 to 1, an edge sweeps from +Z toward +X around the centre,
 * and the part already swept collapses to zero area. At a full turn nothing is left. With
 * selfControl the component advances time itself, looping or running once achieved is set.
 * Otherwise it only redraws from the current time value.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MeshSpoot : MonoBehaviour {

    MeshFilter mf;
    Mesh ms;
    /// <summary>
    /// One centre vertex, five rim points and a closing copy of the start point, giving five
    /// triangles and 15 indices.
    /// </summary>
    Vector3[] verticles = new Vector3[7];
    Vector2[] uv = new Vector2[7];
    int[] trianges = new int[15];
    Vector3[] normals = new Vector3[7];
    public float time;
    public bool achieved;
    public bool loop;
    public bool powTime = true;
    public float speed = 4f;
    public bool selfControl=true;

    void Triangulate()
    {
        for (int i = 0; i <5 ; i++)
        {                                    
            // Fan around vertex 0: triangle i uses vertices i+1 and i+2, so i = 4 closes on vertex
            // 6, which sits where vertex 1 starts.
            trianges[3 * i] = 0;
            trianges[3 * i + 1] = i + 1;
            trianges[3 * i + 2] = i + 2;
        }
    }

    void UvUpd()
    {
        for (int i = 0; i < 7; i++)
        {
            // Maps x and z from -1..1 into 0..1; corner (1, 0, -1) gets UV (1, 0).
            uv[i] = new Vector2(0.5f + verticles[i].x / 2, 0.5f + verticles[i].z / 2);
        }
        ms.uv = uv;
    }
    void BulidMesh()
    {
        mf = GetComponent<MeshFilter>();
        ms = new Mesh();
        // A new Mesh is created and assigned here, and ms keeps the reference that later frames
        // write into.
        mf.mesh = ms;

        verticles[0] = new Vector3(0, 0, 0);
        verticles[1] = new Vector3(0, 0, 1);
        verticles[2] = new Vector3(1, 0, 1);
        verticles[3] = new Vector3(1, 0, -1);
        verticles[4] = new Vector3(-1, 0, -1);
        verticles[5] = new Vector3(-1, 0, 1);
        verticles[6] = new Vector3(0, 0, 1);
       

        ms.vertices = verticles;

        normals[0] = Vector3.up;
        normals[1] = Vector3.up;
        normals[2] = Vector3.up;
        normals[3] = Vector3.up;
        normals[4] = Vector3.up;
        normals[5] = Vector3.up;
        normals[6] = Vector3.up;
        
        Triangulate();

        ms.triangles = trianges;
        ms.normals = normals;


        UvUpd();
    }

    void OnEnable()
    {
        // Restarts the sweep whenever the component is enabled.
        time = 0;
    }
	void Start () 
    {
        BulidMesh();    
	}

    void Iter()
    {
        // Resets the full square on each call, because the branches below only overwrite the
        // points already passed.
        verticles[0] = new Vector3(0, 0, 0);
        verticles[1] = new Vector3(0, 0, 1);
        verticles[2] = new Vector3(1, 0, 1);
        verticles[3] = new Vector3(1, 0, -1);
        verticles[4] = new Vector3(-1, 0, -1);
        verticles[5] = new Vector3(-1, 0, 1);
        verticles[6] = new Vector3(0, 0, 1);

        // Looping keeps only the fraction, so 2.3 becomes 0.3; without loop, time keeps growing
        // and the mesh stays collapsed.
        if (loop && time > 1)
            time -= (int)time;


        float x;

        // powTime eases the start: at time 0.5 the sweep has covered one eighth of a turn (pi/4)
        // instead of half.
        if (powTime)
            x = (Mathf.Pow(time, 3)) * 2 * Mathf.PI;
        else
            x = (time) * 2 * Mathf.PI;
    
        // Each branch starts once the angle passes the next square corner (pi/4, 3pi/4, 5pi/4,
        // 7pi/4). That corner's vertex moves along the unit circle, and all earlier rim points are
        // pulled onto it.
        if (x < (Mathf.PI / 2 / 2))
        {
                        
            verticles[1] = new Vector3(Mathf.Sin(x), 0, Mathf.Cos(x));
        }
        else if (x < 3 * Mathf.PI / 4)
        {
            verticles[2] = new Vector3(Mathf.Sin(x), 0, Mathf.Cos(x));
            verticles[1] = verticles[2];
        }
        else if (x < 5 * Mathf.PI / 4)
        {
            verticles[3] = new Vector3(Mathf.Sin(x), 0, Mathf.Cos(x));
            verticles[1] = verticles[2] = verticles[3];
        }
        else if (x < 7f * Mathf.PI / 4)
        {
            verticles[4] = new Vector3(Mathf.Sin(x), 0, Mathf.Cos(x));
            verticles[1] = verticles[2] = verticles[3] = verticles[4];
        }
        else if (x < 2 * Mathf.PI)
        {
            verticles[5] = new Vector3(Mathf.Sin(x), 0, Mathf.Cos(x));
            verticles[1] = verticles[2] = verticles[3] = verticles[4] = verticles[5];
        }
        else
        {
            // At a full turn or more, every rim point joins the centre and the mesh has no area.
            verticles[1] = verticles[2] = verticles[3] = verticles[4] = verticles[5] = verticles[0];
        }

    }
	void Update () 
    {
        if (selfControl)
        {
            // Evaluates as achieved || loop: a looping sweep always runs, and a one-shot sweep
            // runs only after achieved is set.
            if (achieved && !loop || loop)
            {
                time += Time.deltaTime * speed;
                Iter();
                ms.vertices = verticles;

                UvUpd();
            }
        }
        else
        {
            // Time isn't advanced here; the mesh just follows the current value of the public time
            // field.
            Iter();
            ms.vertices = verticles;

            UvUpd();
        }
	}
}

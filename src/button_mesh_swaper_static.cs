/*
 * Builds a one-unit quad once and picks one cell of a 2x2 texture sheet for it by id: 0 is the
 * top-left, 1 the top-right, anything else the bottom-left. It runs in edit mode too, so the
 * chosen cell shows in the scene view.
 */
using UnityEngine;

[ExecuteInEditMode]
public class button_mesh_swaper_static : MonoBehaviour 
{
	public int id=-1;
	MeshFilter MF;
	Mesh mesh;

	void Setup()
	{
		if(MF==null)
		{
			MF = GetComponent<MeshFilter>();
			mesh = new Mesh();
			            
			Vector3[] verts= new Vector3[4];
			verts[0]=-Vector3.right*0.5f+Vector3.up*0.5f;
			verts[1]=Vector3.right*0.5f+ Vector3.up*0.5f;
			verts[2]=Vector3.right*0.5f-Vector3.up*0.5f;
			verts[3]=-Vector3.right*0.5f- Vector3.up*0.5f;
			 
			int[] tris= new int[6];
			// Two triangles split the quad along the diagonal from vertex 2 to vertex 0.
			tris[0]=0; tris[1]=1; tris[2]=2;
			tris[3]=2; tris[4]=3; tris[5]=0;
			 
			Vector3[] normals = new Vector3[4];
			normals[0]=Vector3.forward; 
			normals[1]=Vector3.forward;
			normals[2]=Vector3.forward; 
			normals[3]=Vector3.forward;
			 
			mesh.vertices=verts;
			mesh.triangles=tris;
			mesh.normals=normals;
			MF.mesh=mesh;
		}
	}

	
	void OnEnable()
 	{
		Change(id);
	}
	
	public void Change(int value)
	{
		Setup();
		id = value;
		Vector2[] uvs= new Vector2[4]; 
		
		Vector2 button;
		if(id==0)button = Vector2.up*0.5f;
		else if(id==1)button = Vector2.one*0.5f;
		else button = Vector2.zero*0.5f;
		
		// The corners match the vertices: 3 bottom-left, 2 bottom-right, 0 top-left, 1 top-right,
		// each shifted by the chosen cell's offset.
		uvs[3]=Vector2.zero*0.5f+Vector2.up*0.0f+button;
		uvs[2]=Vector2.right*0.5f+Vector2.up*0.0f+button;
		uvs[0]=Vector2.zero*0.5f+Vector2.up*0.5f+button;
		uvs[1]=Vector2.right*0.5f+ Vector2.up*0.5f+button;
		MF.mesh.uv=uvs;
	}
}

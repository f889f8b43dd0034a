/*
 * Gathers tagged child transforms as spawn points and hands them out one at a time. With sort set,
 * it chains them by nearest neighbour from first, or from the first one found, and GetDummy walks
 * that chain in a loop. Otherwise GetDummy picks random dummies near the previous one. In play
 * mode the sorted dummies are moved down to y = 0. In the editor, Update calls Awake every frame,
 * and the lists are rebuilt until play mode sets init.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

[ExecuteInEditMode]
public class DummiesForSpoots : MonoBehaviour
{
	/// <summary>
	/// Builds a strip with two vertices per dummy: the dummy's position, and a point 2 units along
	/// the normalised difference of its outgoing and incoming directions. Both are stored relative
	/// to this object. Each pair is written one loop step late, from the previous step's values, so
	/// slot iter-1 gets dummy iter-1.
	/// </summary>
	void MadeMeshAfterSort()
	{
		int iter = 0;
		Vector3 lastVertice = Vector3.zero;
		Vector3 lastVertice2 = Vector3.zero;
		
		Vector3 currVertice = Vector3.zero;
		Vector3 currVertice2 = Vector3.zero;
		
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = new Vector3[sortedListOfDummies.Count * 2];
		Vector2[] uvs = new Vector2[sortedListOfDummies.Count * 2];
		
		// Each neighbouring pair of dummies forms a quad of two triangles, so n dummies need
		// (n-1)*6 indices: 12 for 3 dummies.
		int[] triangles = new int[(sortedListOfDummies.Count - 1) * 6];
		Vector3[] normals = new Vector3[sortedListOfDummies.Count * 2];
		for (int ii = 0; ii < normals.Length; ii++)
			normals[ii] = Vector3.down;
		
		foreach (Transform trans in sortedListOfDummies)
		{
			Transform previous;
			Transform next;
			
			// The chain is treated as a loop: the first dummy's previous is the last one, and the
			// last one's next is the first.
			if (iter == 0)
			{
				previous = sortedListOfDummies[sortedListOfDummies.Count - 1];
				next = sortedListOfDummies[1];
			}
			else
				if (iter == sortedListOfDummies.Count - 1)
				{
					previous = sortedListOfDummies[iter - 1];
					next = sortedListOfDummies[0];
				}
				else
				{
					next = sortedListOfDummies[iter + 1];
					previous = sortedListOfDummies[iter - 1];
				}
			
			Vector3 previousL = trans.transform.position - previous.transform.position;	
			Vector3 nextL = next.transform.position - trans.transform.position;
			
			// Incoming along +x and outgoing along +z give (-1, 0, 1), normalised, which puts the
			// second vertex diagonally off the corner.
			Vector3 dif = nextL.normalized - previousL.normalized;
			dif.Normalize();
			
			currVertice = trans.transform.position; 
			currVertice2 = currVertice + dif * 2; 
			
			if (iter > 0)
			{
				Debug.DrawRay(lastVertice, Vector3.up * 100);
				Debug.DrawRay(lastVertice2, Vector3.up * 100);
				
				int ind = iter - 1; 
				
				vertices[ind * 2] = lastVertice - transform.position;
				vertices[ind * 2 + 1] = lastVertice2 - transform.position;
				uvs[ind * 2] = Vector2.zero;
				uvs[ind * 2 + 1] = Vector2.zero;
			}
			
			lastVertice = currVertice;
			lastVertice2 = currVertice2;
			
			iter++;
		}
		
		for (int ii = 0; ii < sortedListOfDummies.Count - 1 ; ii++)
		{
			// Quad ii uses vertices 2ii to 2ii+3, split into triangles (2ii, 2ii+1, 2ii+2) and
			// (2ii+2, 2ii+1, 2ii+3).
			triangles[ii * 6] = 2 * ii;
			triangles[ii * 6 + 1] = 2 * ii + 1;
			triangles[ii * 6 + 2] = 2 * ii + 2;
			triangles[ii * 6 + 3] = 2 * ii + 2;
			triangles[ii * 6 + 4] = 2 * ii + 1;
			triangles[ii * 6 + 5] = 2 * ii + 3;
		}
		
		mesh.Clear();
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.MarkDynamic();
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}

	public List<Transform> unsortedListOfDummies;
	public List<Transform> sortedListOfDummies;
	
	public bool sort;
	
	public Transform previous;
	
	public Transform first;
	
	/// <summary>
	/// Once set, which happens only in play mode, Awake stops rebuilding the lists.
	/// </summary>
	bool init;
	
	/// <summary>
	/// Position in the sorted chain of the dummy most recently returned by a sorted GetDummy.
	/// </summary>
	int index;
	
	void Update ()
	{
		if (Application.isEditor)
		{
			Awake();
			
			if (first != null)
				Debug.DrawRay(first.transform.position, Vector3.up * 50);
			
			Transform last = null;
			
			foreach (var dum in sortedListOfDummies)
			{
				if (last != null)
					Debug.DrawLine(dum.position, last.position);
				// Draws a line from each dummy down to its point at y = 0.
				Debug.DrawLine(dum.position, dum.position.x * Vector3.right + dum.position.z * Vector3.forward);
				last = dum;
			}
		}
	}
	
	void Awake ()
	{
		if (!init)
		{
			sortedListOfDummies = new List<Transform>();
			
			// GetComponentInChildren<Transform> returns this object's own Transform, and looping
			// over a Transform yields its direct children, so only direct children tagged "dummy"
			// are collected.
			unsortedListOfDummies = (from Transform arg in gameObject.GetComponentInChildren<Transform>() where arg.tag == "dummy" select arg).ToList();
			
			// Needs at least one tagged child for this random index.
			previous = unsortedListOfDummies[UnityEngine.Random.Range(0, unsortedListOfDummies.Count)];
			
			if (sort)
				Sort();
		}
		
		if (Application.isPlaying)
		{
			init = true;
			foreach (var dum in sortedListOfDummies)
			{
				// Moves the dummy to y = 0 and keeps x and z.
				dum.transform.position = dum.transform.position.x * Vector3.right + dum.transform.position.z * Vector3.forward;
			}
		}
	}
	
	public int DummiesCount
	{
		get
		{
			// Sort moves dummies from the unsorted list to the sorted one, so the larger list
			// gives the full count before and after sorting.
			return Mathf.Max(unsortedListOfDummies.Count, sortedListOfDummies.Count);
		}
	}
	
	public Transform GetClosest(Transform dummy)
	{
		// A linear scan finds the nearest remaining dummy and removes it, so repeated calls never
		// return the same dummy twice.
		Transform closetsTransform = unsortedListOfDummies[0];
		foreach(var dumm in unsortedListOfDummies)
			if(Vector3.Distance(dummy.position, dumm.position) < Vector3.Distance(dummy.position, closetsTransform.position))
				closetsTransform = dumm;
		
		unsortedListOfDummies.Remove(closetsTransform);
		return closetsTransform;
	}
	
	public void Sort()
	{
		// Needs at least one dummy; first, if set, takes over as the starting point.
		Transform lastTransform = unsortedListOfDummies[0];
		
		if (first != null)
			lastTransform = first;
		
		sortedListOfDummies.Add(lastTransform);
		unsortedListOfDummies.Remove(lastTransform);
		
		// Greedy nearest-neighbour walk: each step adds the remaining dummy closest to the last
		// one and turns the last one toward it in the horizontal plane, at its own height.
		while(unsortedListOfDummies.Count > 0)
		{		
			sortedListOfDummies.Add(GetClosest(lastTransform));	
			Transform tr = sortedListOfDummies.Last();
			lastTransform.LookAt(tr.position.x * Vector3.right + tr.position.z * Vector3.forward + lastTransform.transform.position.y * Vector3.up);
			lastTransform = sortedListOfDummies.Last();
		}
		lastTransform = sortedListOfDummies.Last();
		
		Transform tra = sortedListOfDummies.First();
		// Closes the loop by turning the final dummy toward the first one.
		lastTransform.LookAt(tra.position.x * Vector3.right + tra.position.z * Vector3.forward + lastTransform.transform.position.y * Vector3.up);
	}

	Transform RandomDummy ()
	{
		return unsortedListOfDummies[UnityEngine.Random.Range(0,  unsortedListOfDummies.Count)];
	}//RandomDummy
	
	public void Reset ()
	{
		// With previous cleared, the next sorted GetDummy starts again at the head of the chain,
		// and the next random pick has no distance limit.
		previous = null;
	}//Reset
	
	public Transform GetDummy(float distance = 1)
	{
			
		
		Transform returnTransform;
		
		if (sort)
		{
			if (previous == null)
			{
				previous = sortedListOfDummies[0];
				returnTransform = previous;
				index = 0;
			}
			else
			{
				// Index goes up by one and wraps: with 4 dummies and index 3, the next one is
				// index 0.
				returnTransform = sortedListOfDummies[index = ++index % sortedListOfDummies.Count ];
			}
		}
		else
		{			
			Transform next;
			// Draws until a dummy lies near the previous one; the allowed distance grows each try.
			do
			{
				next = RandomDummy();
				returnTransform = next;
				// With the default distance of 1, the first try accepts dummies within 24.4 units
				// and the second within about 29.8.
				distance *= 1.22f;
			}while (previous != null && Vector3.Distance(next.position, previous.position) > (distance * 20) );
			previous = next;
		}
		
		return returnTransform;
	}
	
	
}

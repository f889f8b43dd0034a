/*
 * Cycles through a sorted list of car paints, puts the chosen material on every listed object and
 * saves the choice. Load restores the saved paint by matching its stored id and leaves currentId
 * unchanged when nothing matches. Next and Previous wrap around and save at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeCarpaint : MonoBehaviour, IItemsContainer
{
	public List<CarPaint> carPaints = new List<CarPaint>();

	public int meshMaterialId;
	public int currentId;
	
	public GameObject[] gfxObject_carpaint;
	
	public void Awake()
	{
		carPaints.Sort();
	}
	
	void Start ()
	{
	}
	
	public void Save()
	{
		carPaints[currentId].Save();
	}
	
	public void Load ()
	{
		int id = carPaints[0].Load();
		int index = 0;
		
		foreach (CarPaint paint in carPaints)
		{	
			paint.LoadPossesion();
		}
		
		foreach (CarPaint paint in carPaints)
		{
			if (paint.id_prefs == id)
			{
				currentId = index;
				break;
			}
			index++;
		}
		
		SetMaterial();
	}
	
	public void Next ()
	{
		currentId = (currentId + 1) % carPaints.Count;
		SetMaterial();
		Save();
	}
	public void Previous ()
	{
		// Count is added before subtracting so the index stays non-negative: at 0 with 4 paints,
		// (4 + -1) % 4 = 3.
		currentId = (carPaints.Count + (currentId - 1)) % carPaints.Count;
		SetMaterial();
		Save();
	}
	
	void SetMaterial()
	{
		foreach (var go in gfxObject_carpaint)
			go.renderer.material = carPaints[currentId].material;
	}

	public PlayerItem GetPlayerItem()
	{
		return carPaints[currentId];
	}
}

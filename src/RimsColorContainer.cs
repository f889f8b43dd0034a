/*
 * Holds the sorted rim materials and the index of the selected one. Next and Previous cycle that
 * index with wraparound, apply the material to the rim source object and each wheel's first child,
 * and save. Load reads the saved index through the first entry and the ownership of every entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class RimsColorContainer : SingletonBehaviour<RimsColorContainer>, IItemsContainer
{
    public List<RimMaterial> rimsColors = new List<RimMaterial>();

    int currentId;

    public void Awake()
    {
        rimsColors.Sort();
    }

    public void Next()
    {
        currentId = (currentId + 1) % rimsColors.Count;
        AttachToCurrentCar();
        Save();
    }
    public void Previous()
    {
        // Adding Count keeps the result non-negative: with 5 colours, index 0 steps back to 4.
        currentId = (rimsColors.Count + currentId - 1) % rimsColors.Count;
        AttachToCurrentCar();
        Save();
    }
    public void Save()
    {
        rimsColors[currentId].Save();
    }
    public void Load()
    {
         // The saved selection is read through the first entry's Load.
         currentId =rimsColors[0].Load();
         foreach (RimMaterial rimscl in rimsColors)
         {
             rimscl.LoadPossesion();
         }  

    }
    public void SetMaterialToObject(GameObject rim)
    {
        rim.renderer.material = rimsColors[currentId].material;
    }
    public void SetMaterial(Transform parent)
    {

        // A wheel without a rim child is skipped.
        if (parent.childCount == 0) return;

        parent.GetChild(0).gameObject.renderer.material = rimsColors[currentId].material;

    }
    public void AttachToCurrentCar()
    {

        // Recolours the source object from RimsContainer, so rims instantiated from it afterwards
        // carry this material.
        SetMaterialToObject(SingletonBehaviour<RimsContainer>.Instance.currentRim.rim);
        SetMaterial(CurrentCar.carVisual.MeshFL);
        SetMaterial(CurrentCar.carVisual.MeshFR);
        SetMaterial(CurrentCar.carVisual.MeshRL);
        SetMaterial(CurrentCar.carVisual.MeshRR);

    }

    public PlayerItem GetPlayerItem()
    {
        return rimsColors[currentId];
    }
}

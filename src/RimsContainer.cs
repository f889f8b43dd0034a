/*
 * Manages rim choices in groups, with id_group and id_in_group as the selection. Next and Previous
 * step within a group and roll into the following or preceding group, which can be limited to
 * ids_groups. A separate wheel-size index picks the wheel mesh and rim scale and is saved per car.
 * AttachToCurrentCar reloads the colour container, recolours, and then replaces the rim on all
 * four wheels.
 */
using UnityEngine;
using System.Collections.Generic;

public class RimsContainer : SingletonBehaviour<RimsContainer>, IItemsContainer
{
    public int wheelId;
    public List<Mesh> WheelMesh;
    public List<float> RimsDimeter;
    /// <summary>
    /// When non-empty, only these group indexes are visited by group stepping.
    /// </summary>
    public List<int> ids_groups;

    int id_in_group;
    int id_group;

    public List<Rim> rims = new List<Rim>();
    public List<RimsGroup> groupe_of_rims = new List<RimsGroup>();

    public RimsGroup currentRimsGroup
    {
        get
        {
            // Wraps the stored index into range each time it is read.
            id_group = id_group % groupe_of_rims.Count;
            return groupe_of_rims[id_group];
        }
    }
    public Rim currentRim
    {
        get
        {
            // Wraps the in-group index against the size of the current group and stores the
            // result.
            id_in_group = id_in_group % currentRimsGroup.objects_in_group.Count;
            return currentRimsGroup.objects_in_group[id_in_group];
        }
    }
	
	public void Awake()
	{
        rims.Sort();
        groupe_of_rims.Sort();
        foreach (RimsGroup group in groupe_of_rims)
        {
            group.Sort();
            foreach (Rim rim in group.objects_in_group)
            {
                // Each rim gets a reference back to its group.
                rim.rimGroup = group;
            }
        }
	}

    void Next_Group()
    {
        if (ids_groups == null || ids_groups.Count == 0)
        {
            id_group = ++id_group % groupe_of_rims.Count;
        }
        else
        {
            // Steps until an allowed group is reached; ids_groups needs at least one index below
            // groupe_of_rims.Count for the loop to end.
            do
            {
                id_group = ++id_group % groupe_of_rims.Count;
            }
            while (!ids_groups.Contains(id_group));
        }
        id_in_group = 0;
    }
    void Previos_Group()
    {
        if (ids_groups == null || ids_groups.Count == 0)
        {
            // Adding Count before the modulo keeps it non-negative: with 4 groups, 0 steps back to
            // 3.
            id_group = (--id_group + groupe_of_rims.Count) % groupe_of_rims.Count;
        }
        else
        {
            do
            {
                id_group = (--id_group + groupe_of_rims.Count) % groupe_of_rims.Count;
            }
            while (!ids_groups.Contains(id_group));
        }
        // Stepping back lands on the last rim of the new group.
        id_in_group = currentRimsGroup.objects_in_group.Count - 1;
    }  
    public void Next()
    {
        ++id_in_group;
        // In a group of 3, index 2 becomes 3, which moves to the next group at index 0.
        if (id_in_group >= currentRimsGroup.objects_in_group.Count)
        {
                Next_Group();
        }
        AttachToCurrentCar();
        Save();
    }
    public void Previous()
    {
        --id_in_group;
        if (id_in_group < 0)
        {
                Previos_Group();
        }
        AttachToCurrentCar();
        Save();
    }

    public void NextSize()
    {
        wheelId = (wheelId + 1) % WheelMesh.Count;
        AttachToCurrentCar();
        SaveWheelSize();
    }
    public void PreviousSize()
    {
        wheelId = (wheelId - 1 + WheelMesh.Count) % WheelMesh.Count;
        AttachToCurrentCar();
        SaveWheelSize();
    }
    void SaveWheelSize()
    {
        // The key includes the car's id_prefsCopy, so each car keeps its own wheel size.
        PlayerPrefs.SetInt("car_wheelsize" + CurrentCar.carParametrs.id_prefsCopy.ToString(), wheelId);
    }

    public static bool AllRims
    {
        get { return PlayerPrefsX.GetBool("have_all_rims", false); }
        set { PlayerPrefsX.SetBool("have_all_rims", value); }
    }

    public void Save()
    {
        // Only owned rims are saved, so browsing an unowned rim leaves the stored choice
        // unchanged.
        if (currentRim.possesion)
        {
            currentRimsGroup.Save();
            currentRim.Save();
        }
    }
    public void Load()
    {
        id_group = groupe_of_rims[0].Load();
        // The in-group index is read through the first rim of the group just loaded.
        id_in_group = currentRimsGroup.objects_in_group[0].Load();

        foreach (RimsGroup group in groupe_of_rims)
        {
            foreach (Rim rim in group.objects_in_group)
            {
                rim.LoadPossesion();
            }
        }

        // Defaults to 4 and is wrapped by the mesh count in case that list is shorter.
        wheelId = PlayerPrefs.GetInt("car_wheelsize" + CurrentCar.carParametrs.id_prefsCopy.ToString(), 4);
        wheelId = wheelId % WheelMesh.Count;
        AttachToCurrentCar();
    }
    public void InstantiateRimAndResetTransform(Transform parent)
    {
        if (parent.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so the old rim is still child 0 during
            // this call and when RimsColorContainer colours child 0.
            GameObject.Destroy(parent.GetChild(0).gameObject);
        }
        parent.gameObject.GetComponent<MeshFilter>().mesh = WheelMesh[wheelId];
        
        GameObject rim = (GameObject.Instantiate(currentRim.rim) as GameObject);
        Stuff.TransformUtilities.SetParentAndResetTransform(rim.gameObject, parent.gameObject, true);
        // RimsDimeter is indexed with the same wheelId as WheelMesh, so both lists need matching
        // lengths.
        rim.transform.localScale =Vector3.one * RimsDimeter[wheelId];
    }
    public void AttachToCurrentCar()
    {

        // Colour is loaded and applied before the rims are cloned, so the new clones copy the
        // recoloured source object.
        SingletonBehaviour<RimsColorContainer>.Instance.Load();
        SingletonBehaviour<RimsColorContainer>.Instance.AttachToCurrentCar();

        InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshFL);
        InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshFR);
        InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshRL);
        InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshRR);
    }

    public PlayerItem GetPlayerItem()
    {
        // When all rims are unlocked, the current rim is marked owned before it is returned.
        if (AllRims) currentRim.possesion = true;
        return currentRim;
    }
}

/*
 * Load reads the saved id through the first upgrade, loads each upgrade's ownership and selects
 * the entry whose id_prefs matches, keeping the old index if none does. Next and Previous step
 * that index with wraparound, then show and save the choice. Awake's sort fixes the order they
 * step through.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The body upgrades of one car, stepped like its paints; only the chosen one is shown.
/// </summary>
public class CarUpgrades : MonoBehaviour, IItemsContainer
{
	public List<CarUpgrade> upgrades = new List<CarUpgrade>();
	public int currentId;

	public void Awake()
	{
		upgrades.Sort();
	}

	public void Save()
	{
		upgrades[currentId].Save();
	}

	public void Load()
	{
		int id = upgrades[0].Load();
		foreach (CarUpgrade upgrade in upgrades)
			upgrade.LoadPossesion();

		for (int i = 0; i < upgrades.Count; i++)
			if (upgrades[i].id_prefs == id)
				currentId = i;

		SetUpgrade();
	}

	public void Next()
	{
		currentId = (currentId + 1) % upgrades.Count;
		SetUpgrade();
		Save();
	}

	public void Previous()
	{
		currentId = (upgrades.Count + (currentId - 1)) % upgrades.Count;
		SetUpgrade();
		Save();
	}

	void SetUpgrade()
	{
		foreach (CarUpgrade upgrade in upgrades)
			upgrade.Hide();
		upgrades[currentId].Show();
	}

	public PlayerItem GetPlayerItem()
	{
		return upgrades[currentId];
	}
}

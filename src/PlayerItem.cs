/*
 * Base for purchasable car items, keeping ownership and the selected item in PlayerPrefs. Keys are
 * built from Preffname and Get_id_group, which subclasses override. playerPreffsString records
 * which item id is selected in a group, per car when setOnCar is set. playerPreffsStringPossesion
 * records whether one item is owned. Buy deducts the price from Score.cash, marks the item owned
 * and saves the selection; items sort by id_menu.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public enum ItemType
{
	CARPAINT,
	RIMS,
	RIM_MATERIAL,
	CAR_UPGRADE,
	CAR,
	RIM_GROUP,
	RIM_SIZE,
}

public interface IBuyable
{
	bool Buy();
}

[Serializable]
public abstract class PlayerItem : IComparable<PlayerItem>, IBuyable, ISaveLoad
{
	/// <summary>
	/// ItemType_String indexes this map directly, so it throws for any type that has no entry.
	/// </summary>
	static Dictionary<ItemType, string> item_typeToString_dictionary = new Dictionary<ItemType, string>
    {
        { ItemType.CARPAINT, "carpaint" },
        { ItemType.RIMS, "rims" },
        { ItemType.RIM_MATERIAL, "rims_material" },
        { ItemType.CAR_UPGRADE, "car_upgrade" },
        { ItemType.CAR, "car" },
        { ItemType.RIM_GROUP, "rim_group" },

    };

    public static string ItemType_String(ItemType type)
    {
        return item_typeToString_dictionary[type];
    }

    public int price = 1000;
    /// <summary>
    /// Half price by integer division: 1000 gives 500, 999 gives 499.
    /// </summary>
    public int price_on_sale
    {
        get
        {
            return price / 2;
        }
        
    }
	[HideInInspector]
    public virtual string Preffname()
    {
        return string.Empty;
    }
    public virtual int Get_id_group()
    {
        return -1;
    }
    public int id_group
    {
        get
        {
            return Get_id_group();
        }
    }
    public string prefixSetOnCar
    {
        get
        {
            // Example: with setOnCar and a current car whose id_prefs is 2 this gives "soc_2";
            // without setOnCar it is "soc_-1", a key shared by every car.
            return "soc_"+ (setOnCar ? CurrentCar.car.id_prefs : -1);
        }
    }
	public string playerPreffsString
	{
		get
		{
			// Example: prefix "soc_2", Preffname "rims" and group 3 give "soc_2rims_3", with no
			// separator after the prefix.
			return prefixSetOnCar + Preffname() + "_" + id_group;
		}
	}
	public string playerPreffsStringPossesion
	{
		get
		{
            // Example: item 7 in group 3 gives "pos_rims_3_7"; no car id is included, so ownership
            // is shared across cars.
            return "pos_" + Preffname() + "_" + id_group + "_" + id_prefs;
		}
	}
    
    public int id_prefs_default;
    public int id_menu;
    public int id_prefs;
    public bool is_on_sale;
    public bool is_promoted_to_be_on_sale;
    public DateTime end_promotion_time;
    public bool setOnCar = true;
    public bool possesion;
    public bool default_item;

    public bool Buy()
    {
        int _price = is_on_sale ? price_on_sale : price;
        // Fails without spending when cash is short; cash exactly equal to the price is enough.
        if (_price > Score.cash)
        {
            return false;
        }
        Score.cash -= _price;
        // Ownership is set before Save because Save writes only for owned or default items.
        SetOwn(true);
        Save();
        return true;
    }

    public void SetOwn(bool value)
    {
        PlayerPrefs.SetInt(playerPreffsStringPossesion, value ? 1 : 0);
        possesion = value;
    }
	public void LoadPossesion()
	{
		// Default items count as owned whatever is stored; a missing key reads as 0, meaning not
		// owned.
		possesion = default_item ? true : PlayerPrefs.GetInt(playerPreffsStringPossesion, 0) == 1;
	}
	
	
    public void Save()
    {
        if (possesion || default_item)
        {
            PlayerPrefs.SetInt(playerPreffsString, id_prefs);
            
        }
    }

    public int Load()
    {

        // Falls back to id_prefs_default when nothing has been saved for this key.
        return PlayerPrefs.GetInt(playerPreffsString, id_prefs_default);
    }

    public virtual int CompareTo(PlayerItem other)
    {
        // A null item sorts before any item.
        if (other == null)
        {
            return 1;
        }
        return id_menu.CompareTo(other.id_menu);
    }
}

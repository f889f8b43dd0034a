/*
 * Defines per-car handling stats and the shop item types that belong to a car. Each CarStat keeps
 * a 0..1 fraction, maps it onto its own min to max range, and stores it in PlayerPrefs. On every
 * change it calls the static handler for its stat type and writes the absolute value into the
 * car's CarControl. Car creates its stats in Setup, through InicializeStats, before the camera and
 * car selection run. The item classes override Preffname and Get_id_group to shape their
 * PlayerPrefs keys, and each CompareTo orders by id_menu through PlayerItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Stuff;

/// <summary>
/// One tunable handling value of a car, stored as a 0..1 fraction and mapped linearly onto [min,
/// max].
/// </summary>
public class CarStat
{
    /// <summary>
    /// With absolte false, defaultValue is a fraction of the range. For example, SteerMax with 40,
    /// 90 and 0.23 gives a default of 40 + 0.23 * 50 = 51.5.
    /// </summary>
    public CarStat(CarStatEnum type, Car car, float min, float max, float defaultValue, bool absolte = false)
    {
        this.type = type;
        this.car = car;
        this.min = min;
        this.max = max;
        // The fields must be set before Load runs, because Load builds its key from car and type,
        // and the setter it triggers writes into car.carControl.
        if(absolte) defaultAbsoluteValue = defaultValue;
        else defaultAbsoluteValue = min + defaultValue * (max - min);
        // Registers itself on the car and loads its saved value, which also pushes that value to
        // CarControl.
        car.carStats[(int)type] = this;
        Load();
    }
    CarStatEnum type;
    Car car;
    float min;
    float max;
    /// <summary>
    /// Holds the 0..1 fraction. Only the relativeValue setter writes it, and that setter clamps the
    /// value.
    /// </summary>
    float _relativeValue;
    float defaultAbsoluteValue;

    public delegate void UpdateStatHandler();
    
    /// <summary>
    /// One handler slot per CarStatEnum value, shared by every car.
    /// </summary>
    public static UpdateStatHandler[] UpdateStat = new UpdateStatHandler[16];
    /// <summary>
    /// Slots are indexed by the stat type's int value, so a value of 16 or more is outside the
    /// array and throws.
    /// </summary>
    public static void UpdateStatHandler_Add(UpdateStatHandler obj, CarStatEnum type)
    {

       UpdateStat[(int)type] += obj;
    }
    /// <summary>
    /// When the last handler of a slot is removed, the slot becomes null. That is why
    /// UpdateGuiAndCar checks for null before calling it.
    /// </summary>
    public static void UpdateStatHandler_Minus(UpdateStatHandler obj, CarStatEnum type)
    {

        UpdateStat[(int)type] -= obj;
    }

    float step 
    {
        
        // Increment as a fraction of the range. Example: min 40 and max 90 give 50/900, about
        // 0.056.
        get { return (max - min) / (max * 10f); }
    }

    public float relativeValue
    {
        get
        {
            return _relativeValue;
        }
        set
        {
            // Clamped to 0..1, and every set pushes the value to the GUI and the car and saves it.
            _relativeValue = Mathf.Clamp01(value);

            UpdateGuiAndCar();
            Save();
        }
    }

    public float absoluteValue
    {
        get
        {
            // For example, Brakes at relative 0.5 on a range of 4 to 20 gives 4 + 0.5 * 16 = 12.
            return min + relativeValue * (max - min);
        }
    }

    public float defaultRelativeValue
    {
       get
        {
            // This inverts the mapping. For example, car 0's Motor default of 1.2 on 1.1 to 2.5
            // gives 0.1 / 1.4, about 0.071.
            return (defaultAbsoluteValue - min) / (max - min);
        }
    }

    /// <summary>
    /// Formats the absolute value, not the stored fraction. For example, "0.0" on 51.5 gives
    /// "51.5".
    /// </summary>
    public string ToString(string format)
    {
        return absoluteValue.ToString(format);
    }

    public void UpdateStatEvent()
    {
        // Throws if nothing is subscribed for this type.
        UpdateStat[(int)type]();
    }

    /// <summary>
    /// Listeners are called before the car is changed, so a listener that reads the CarControl
    /// fields directly sees the old values during its call.
    /// </summary>
    public void UpdateGuiAndCar()
    {
        if (UpdateStat[(int)type] != null)
        {
            UpdateStat[(int)type]();
        }
        UpdateCarControl();
    }

    /// <summary>
    /// Adding one step and then clamping means a full sweep of the range takes 10 * max / (max -
    /// min) presses. For SteerMax that is 900 / 50 = 18 presses.
    /// </summary>
    public void Increse()
    {
        // The setter already updates and saves, so these run twice.
        relativeValue += step;
        UpdateGuiAndCar();
        Save();
    }
    public void Decrese()
    {
        relativeValue -= step;
        UpdateGuiAndCar(); 
        Save();
    }
    public void Reset()
    {
        // Reset assigns through the setter, so restoring the default also refreshes the listeners
        // and the car and saves the value.
        relativeValue = defaultRelativeValue;
    }
    
    /// <summary>
    /// The key joins car.id_prefs and the type's int value. For example, car 2 and type value 3
    /// give "cs2t3". If nothing is stored, the default fraction is used.
    /// </summary>
    void Load()
    {
        relativeValue = PlayerPrefs.GetFloat(
            "cs" + car.id_prefs + "t" + (int)type,
            defaultRelativeValue
            );
    }

    void Save()
    {
        PlayerPrefs.SetFloat(
            "cs" + car.id_prefs + "t" + (int)type,
            relativeValue
            );
    }

    /// <summary>
    /// Stat types that are not listed in the switch leave CarControl unchanged.
    /// </summary>
    public void UpdateCarControl()
    {
        switch (type)
        {
            case CarStatEnum.NegativeComber:
                {
                    car.carControl.Negatyw = absoluteValue;
                } break;
            case CarStatEnum.SteerMax:
                {
                    car.carControl.steerMax = absoluteValue;
                } break;
            case CarStatEnum.RearGrip:
                {
                    car.carControl.rearSidewaysGrip = absoluteValue;
                } break;
            case CarStatEnum.FrontGrip:
                {
                    car.carControl.frontSidewaysGrip = absoluteValue;
                } break;
            case CarStatEnum.Brakes:
                {
                    car.carControl.brakeForceFactor = absoluteValue;
                } break;
            case CarStatEnum.Motor:
                {
                    car.carControl.motorMax = absoluteValue;
                } break;
        }
    }
}
[Serializable]
public class Car : PlayerItem, IComparable<Car>
{
    public CarParametrs car;
    /// <summary>
    /// Calls GetComponent on the CarParametrs object at each access, so it always reflects the
    /// current component.
    /// </summary>
    public CarControl carControl
    {
        get
        {
            return car.GetComponent<CarControl>();
        }
    }
    public bool isBig;

    /// <summary>
    /// Indexed by CarStatEnum; entries stay null until InicializeStats runs for this car.
    /// </summary>
    public CarStat[] carStats = new CarStat[16];
    
    public override string Preffname()
    {
        return ItemType_String(ItemType.CAR);
    }
    /// <summary>
    /// Returns -1, so every car shares one group in its PlayerPrefs keys.
    /// </summary>
    public override int Get_id_group()
    {
        return -1;
    }
    /// <summary>
    /// Hides the base method with new. Comparison still follows id_menu through
    /// PlayerItem.CompareTo.
    /// </summary>
    public new int CompareTo(Car other)
    {
        return base.CompareTo(other);
    }

    public CarStat carStat(CarStatEnum type)
    {
        return carStats[(int)type];
    }

    /// <summary>
    /// Slots that InicializeStats never filled are skipped. The stat bar is then refreshed once,
    /// and only if it has a handler.
    /// </summary>
    public void ResetStats()
    {
        foreach (var stat in carStats)
        {
            if (stat!=null)
            stat.Reset();
        }
        if (Bar_CarStats.UpdateBar != null)
        Bar_CarStats.UpdateBar();
    }

    /// <summary>
    /// Stat ranges are chosen by the car's id_prefs. An id outside 0 to 5 creates no stats.
    /// </summary>
    void InicializeStats()
    {
        // Each id_prefs value from 0 to 5 gets its own set of ranges and defaults. The id chosen
        // here also becomes part of every stat's PlayerPrefs key.
        if (id_prefs == 0)
        {
            new CarStat(CarStatEnum.FrontGrip   , this,  0.4f, 2.0f, 0.15f );
            new CarStat(CarStatEnum.RearGrip    , this,  0.1f, 1.0f, 0.12f );
            new CarStat(CarStatEnum.Brakes      , this,  4f, 20f, 0.14f);

            new CarStat(CarStatEnum.NegativeComber, this, 0.0f, 4.0f, 0.17f);
            new CarStat(CarStatEnum.SteerMax, this, 40f, 90f, 0.23f);

            // Motor defaults are absolute values, such as 1.2, and not fractions of the range.
            new CarStat(CarStatEnum.Motor   , this,  1.1f, 2.5f, 1.2f, true);
        }
        if (id_prefs == 1)
        {
            new CarStat(CarStatEnum.FrontGrip   , this,  0.4f, 2.0f, 0.2337f );
            new CarStat(CarStatEnum.RearGrip    , this,  0.1f, 1.0f, 0.1645f );
            new CarStat(CarStatEnum.Brakes      , this,  4f, 20f, 0.2426f  );

            new CarStat(CarStatEnum.NegativeComber, this, 0.0f, 4.0f, 0.05f );
            new CarStat(CarStatEnum.SteerMax, this, 40f, 90f, 0.1064f);

            new CarStat(CarStatEnum.Motor   , this,  1.5f, 2.5f, 2f, true);
        }
        if (id_prefs == 2)
        {
            new CarStat(CarStatEnum.FrontGrip   , this,  0.4f, 2.0f, 0.1967f );
            new CarStat(CarStatEnum.RearGrip    , this,  0.1f, 1.0f, 0.1279f );
            new CarStat(CarStatEnum.Brakes      , this,  4f, 20f   , 0.25f );

            new CarStat(CarStatEnum.NegativeComber, this, 0.0f, 4.0f, 0.05f);
            new CarStat(CarStatEnum.SteerMax, this, 40f, 90f, 0.4f);

            new CarStat(CarStatEnum.Motor   , this,  1.5f, 2.5f, 2f, true);
        }
        if (id_prefs == 3)
        {
            new CarStat(CarStatEnum.FrontGrip, this, 0.4f, 2.0f, 0.267f);
            new CarStat(CarStatEnum.RearGrip, this, 0.1f, 1.0f, 0.1279f);
            new CarStat(CarStatEnum.Brakes, this, 4f, 20f, 0.25f);

            new CarStat(CarStatEnum.NegativeComber, this, 0.0f, 4.0f, 0.05f);
            new CarStat(CarStatEnum.SteerMax, this, 40f, 90f, 0.4f);

            new CarStat(CarStatEnum.Motor, this, 1.5f, 3.5f, 2.5f, true);
        }
        if (id_prefs == 4)
        {
            new CarStat(CarStatEnum.FrontGrip, this, 0.4f, 2.0f, 0.267f);
            new CarStat(CarStatEnum.RearGrip, this, 0.1f, 1.0f, 0.1279f);
            new CarStat(CarStatEnum.Brakes, this, 4f, 20f, 0.25f);

            new CarStat(CarStatEnum.NegativeComber, this, 0.0f, 4.0f, 0.05f);
            new CarStat(CarStatEnum.SteerMax, this, 40f, 90f, 0.4f);

            new CarStat(CarStatEnum.Motor, this, 1.5f, 3f, 2.2f, true);
        }
        if (id_prefs == 5)
        {
            new CarStat(CarStatEnum.FrontGrip, this, 0.4f, 2.0f, 0.267f);
            new CarStat(CarStatEnum.RearGrip, this, 0.1f, 1.0f, 0.1279f);
            new CarStat(CarStatEnum.Brakes, this, 4f, 20f, 0.25f);

            new CarStat(CarStatEnum.NegativeComber, this, 0.0f, 4.0f, 0.05f);
            new CarStat(CarStatEnum.SteerMax, this, 40f, 90f, 0.4f);

            new CarStat(CarStatEnum.Motor, this, 1.5f, 3f, 2.2f, true);
        }
    }
    /// <summary>
    /// Stats are built before the camera and car selection, which rely on the car's controls being
    /// set.
    /// </summary>
    public void Setup()
    {
        
        InicializeStats();
        CameraManager.instance.SetupCar();
        
        SingletonBehaviour<CarMain>.Instance.SelectCar();
        
        CurrentCar.carControl.Restart();
    }

    /// <summary>
    /// The private parameterless constructor stops code outside Car from creating one with new.
    /// </summary>
    private Car() { }
}
[Serializable]
public class CarUpgrade : PlayerItem, IComparable<CarUpgrade>
{ 
	public float height;
	public GameObject[] meshes;

    /// <summary>
    /// The CarParametrs that this upgrade belongs to. Its id_prefsCopy becomes the upgrade's group
    /// in the keys.
    /// </summary>
    public CarParametrs car;
	
	public override string Preffname()
    {
        return ItemType_String(ItemType.CAR_UPGRADE);
    }
	
	public override int Get_id_group()
    {
        return car.id_prefsCopy;
    }


	/// <summary>
	/// The lift is absolute and not added to the current position, so calling Show repeatedly puts
	/// the parent at the same height.
	/// </summary>
	public void Show () {
		foreach (var m in meshes) {
			m.SetActive(true);
		}
		// Lifts the parent of the first mesh by height, so meshes must hold at least one entry.
		meshes[0].gameObject.transform.parent.transform.localPosition = Vector3.up*height;
	}

	/// <summary>
	/// Only the meshes are deactivated. The parent keeps the height that Show gave it.
	/// </summary>
	public void Hide () {
		foreach (var m in meshes) {
			m.SetActive(false);
		}
	}
	
	public new int CompareTo(CarUpgrade other) {
		return base.CompareTo(other);
	}
}

[Serializable]
public class Group<T> : PlayerItem
{  
    public List<T> objects_in_group = new List<T>();


    /// <summary>
    /// Sorts with the default comparer of T. For Rim this uses IComparable&lt;Rim&gt;, which orders
    /// by id_menu.
    /// </summary>
    public void Sort()
    {
        objects_in_group.Sort();
    }

}

[Serializable]
public class RimsGroup : Group<Rim>, IComparable<RimsGroup>{
	
	/// <summary>
	/// RimsGroup does not override Get_id_group, so every group uses -1 in its keys.
	/// </summary>
	public override string Preffname()
    {
        return ItemType_String(ItemType.RIM_GROUP);
    }
	
	public new int CompareTo(RimsGroup other) {
		return base.CompareTo(other);
	}
}
[Serializable]
public class CarPaint : PlayerItem, IComparable<CarPaint> 
{
    public Material material;
    public CarParametrs car;
	
	public override string Preffname()
    {
        return ItemType_String(ItemType.CARPAINT);
    }

    /// <summary>
    /// Paints use their car's id_prefsCopy as the group, so ownership and selection keys are
    /// separate for each car model.
    /// </summary>
    public override int Get_id_group()
    {
        return car.id_prefsCopy;
    }
	
	public new int CompareTo(CarPaint other) {
        return base.CompareTo(other);
    }
	
}
[Serializable]
public class Rim : PlayerItem, IComparable<Rim> 
{
	public GameObject rim;
    public Group<Rim> rimGroup;
	
	public override int Get_id_group()
    {
        
        // Rims in a group key by the group's id_prefs; rims with no group fall back to -1.
        if (rimGroup != null)
            return rimGroup.id_prefs;
        return base.Get_id_group();
    }
	
	public override string Preffname()
    {
        return ItemType_String(ItemType.RIMS);
    }
	
	public new int CompareTo(Rim other) {
		return base.CompareTo(other);
	}
}

[Serializable]
public class RimMaterial  : PlayerItem, IComparable<RimMaterial>
{ 
	public Material material;
	
	/// <summary>
	/// RimMaterial keeps the base group of -1, so one material selection applies to every rim.
	/// </summary>
	public override string Preffname()
    {
        return ItemType_String(ItemType.RIM_MATERIAL);
    }

	public new int CompareTo(RimMaterial other) {
		return base.CompareTo(other);
	}
}

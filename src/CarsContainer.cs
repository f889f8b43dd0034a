using UnityEngine;
using System;
using System.Collections.Generic;
using Stuff.Patterns;

public class CarsContainer : SingletonBehaviour<CarsContainer>, IItemsContainer
{
	/// <summary>
	/// contains all cars
	/// </summary>
	public List<Car> cars = new List<Car>();
	/// <summary>
	/// id current car
	/// </summary>
	public int id_current;
	/// <summary>
	/// this list contains all cars and index in this list indicates car position in menu
	/// </summary>
	public List<Car> _cars_sorted_in_menu_order;
	public static bool list_inicialized = false;
	
	public static bool Inicialized;
	
	/// <summary>
	/// find car that player own
	/// </summary>
	public void LoadCarThatPlayerOwn()
	{
		// The saved selection id is read through the first car, so cars must not be empty.
		int lastOwn = cars[0].Load();
		
		foreach (Car car in cars)
		{	
			car.LoadPossesion();
		}
		foreach (Car car in cars)
		{
			if (car.id_prefs == lastOwn)
			{
				// If no car matches the saved id, id_current keeps its previous value.
				id_current = car.id_menu;
				break;
			}
		}
	}
	/// <summary>
	/// create and sort _cars_sorted
	/// </summary>
	public void InicializeLists()
	{
		// The flag is static, so the sorted list is built once per run even if another instance
		// calls this.
		if (list_inicialized)
			return;
		
		_cars_sorted_in_menu_order = new List<Car>();
		_cars_sorted_in_menu_order.AddRange(cars);
		// Sort uses Car's own ordering, and the resulting index is the menu position that
		// id_current points into.
		_cars_sorted_in_menu_order.Sort();
		
		foreach(Car car in _cars_sorted_in_menu_order)
			car.car.id_prefsCopy = car.id_prefs;
		
		list_inicialized = true;
	}
	void Start()
	{
		Load();
		SingletonBehaviour<SpecialOffersManager>.Instance.SetupCarsForSale();
		Inicialized = true;
	}
	/// <summary>
	/// current car
	/// </summary>
	public Car current
	{
		get
		{
			if (!list_inicialized)
				InicializeLists();
			
			// id_current indexes the menu-ordered list, not the cars list.
			return _cars_sorted_in_menu_order[id_current];
		}
	}
	
	public void Next()
	{
		// Wraps past the last car back to index 0, e.g. with 5 cars, 4 goes to 0.
		id_current = (id_current + 1) % cars.Count;
		SetCar();
		Save();
	}
	public void Previous()
	{
		// Adding cars.Count first keeps the value non-negative before the modulo, e.g. with 5
		// cars, 0 goes to (5 - 1) % 5 = 4.
		id_current = (cars.Count + (id_current - 1)) % cars.Count;
		SetCar();
		Save();
	}
	/// <summary>
	/// save current car id
	/// </summary>
	public void Save()
	{
		_cars_sorted_in_menu_order[id_current].Save();
	}
	/// <summary>
	/// loads car that player own and set
	/// </summary>
	public void Load()
	{
		// The lists must exist before loading, because SetCar walks the sorted list.
		InicializeLists();
		SingletonBehaviour<RimsContainer>.Instance.Save();
		LoadCarThatPlayerOwn();
		
		SetCar();
	}
	/// <summary>
	/// set only car that has to be active
	/// </summary>
	public void SetCar()
	{
		foreach (var car in _cars_sorted_in_menu_order)
		{
			// Exactly one car stays active, the one whose id_menu equals id_current.
			if (car.id_menu == id_current)
				car.car.gameObject.SetActive(true);
			else
				car.car.gameObject.SetActive(false);
		}
		CurrentCar.Refresh();
		CurrentCar.car.Setup();
	}

	public PlayerItem GetPlayerItem()
	{
		return _cars_sorted_in_menu_order[id_current];
	}
}

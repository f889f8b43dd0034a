/*
 * A menu button that steps through items of one kind, or marks itself as the current selector. On
 * touch it may move the camera, picks a container for rim types, then steps forward or back, or
 * loads the cars and broadcasts its id. Each instance shows its toShow objects only when the
 * broadcast id is its own. After a step, the buy listener gets the newly shown item, or is hidden
 * if that item is owned.
 */
using UnityEngine;
using System;

public class SelectVisual : MenuButton 
{
	public BuyListener buyListener=null;

	public ChangeCameraTransformTo changeCameraTransform;
	public ItemType type;
	public SelectType selectType;
	GameObject containerGameObject =null;	

	public int id=0;
 	
	public GameObject[] toShow;
	public GameObject[] toHideAlways;

	/// <summary>
	/// Starts as an empty lambda, so it can be invoked before any instance subscribes. Awake adds
	/// each instance's handler and OnDestroy removes it.
	/// </summary>
	public static Action<int> CloseOthersAction = (a)=>{return;}; 
	
	 
	
	
	void Awake()
	{		
		id = GetInstanceID();	
		ShowHideObjects(false);
		CloseOthersAction+=CloseOthers;
	}

	void OnDestroy()
	{
		CloseOthersAction-=CloseOthers;
	}

	void OnEnable()
	{
		ShowHideObjects(false);
	}

	void CloseOthers(int _id)
	{
		ShowHideObjects(id==_id);
	}

	void ShowHideObjects(bool active)
	{
		foreach(GameObject g in toShow)
		{
			g.SetActive(active);
		}
		foreach(GameObject g in toHideAlways)
		{
			g.SetActive(false);
		}
	}

	/// <summary>
	/// CAR_UPGRADE, CARPAINT and CAR resolve from the current car or the cars singleton. Other
	/// types read containerGameObject, which only OnTouch sets, for RIMS and RIM_MATERIAL.
	/// </summary>
	IItemsContainer container
	{
		get
		{ 
			if(type==ItemType.CAR_UPGRADE) return CurrentCar.gameObject.GetComponent<CarUpgrades>();
			if(type==ItemType.CARPAINT) return  CurrentCar.gameObject.GetComponent<ChangeCarpaint>();
			if(type==ItemType.CAR) return SingletonBehaviour<CarsContainer>.Instance;
			return containerGameObject.GetComponent(typeof(IItemsContainer)) as IItemsContainer;
		}
	}
	
	
	
	public void Next()
	{
		if(type==ItemType.RIM_SIZE)SingletonBehaviour<RimsContainer>.Instance.NextSize();
		else
		{
			container.Next();
			SetUpBuyListener();
		}
	}
	
	
	
	
	
	public void Previous()
	{
		if(type==ItemType.RIM_SIZE)SingletonBehaviour<RimsContainer>.Instance.PreviousSize();
		else
		{
			container.Previous();
			SetUpBuyListener();
		}
	}

	void SetUpBuyListener()
	{
		if(buyListener)
		{
			PlayerItem item = container.GetPlayerItem();
			if(item.possesion)buyListener.gameObject.SetActive(false);
			else
			{
				buyListener.item=item;
				buyListener.Refresh();
			}
		}
	}

	
	public override void OnTouch()
	{
		changeCameraTransform.Change();
		if(type==ItemType.RIMS)containerGameObject = SingletonBehaviour<RimsContainer>.Instance.gameObject;
		if(type==ItemType.RIM_MATERIAL)containerGameObject = SingletonBehaviour<RimsColorContainer>.Instance.gameObject;
		
		if(selectType==SelectType.NEXT)Next();
		if(selectType==SelectType.PREVIOUS)Previous();
		if(selectType==SelectType.SET_CURRENT_SELECTOR)
		{
			SingletonBehaviour<CarsContainer>.Instance.Load();
			CloseOthersAction(id);
		}
	}
}

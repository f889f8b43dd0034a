/*
 * A button that asks the Facebook controller to like a fan page and shows loading art while it
 * waits. The callback reports success or failure. Success adds 100 cash, marks the page as liked
 * and shows the success art. Failure tints the button red and shows it again. Reset restores the
 * white button with its info art.
 */
using UnityEngine;
using Stuff;

public class SocialButton : MenuButton 
{
	public GameObject LoadGFX;
	public GameObject ButtonGFX;
	public GameObject SuccessGFX;
	public GameObject InfoGFX;
	
	
	void Load()
	{	
		ButtonGFX.SetActive(false);
		LoadGFX.SetActive(true);
		SuccessGFX.SetActive(false);
		InfoGFX.SetActive(true);
	}

	void Faild()
	{		
		MaterialUtilities.MainColor(ButtonGFX,new Color(1,0,0));
		ButtonGFX.SetActive(true);
		LoadGFX.SetActive(false);
		SuccessGFX.SetActive(false);
		InfoGFX.SetActive(false);
	}
	
	void Reset()
	{
		MaterialUtilities.MainColor(ButtonGFX,Color.white);
		ButtonGFX.SetActive(true);
		LoadGFX.SetActive(false);
		SuccessGFX.SetActive(false);
		InfoGFX.SetActive(true);
	}
	
	void OnSucces()
	{
		Score.cash+=100;
		SuccessGFX.SetActive(true);
		ButtonGFX.SetActive(false);
		LoadGFX.SetActive(false);
		InfoGFX.SetActive(false);
		
		GameSettings.FACEBOOK_LIKED=true;
	}
	
	void OnResult(bool success)
	{
		if(success)OnSucces();
		else Faild();	
	}
	
	void OnEnable()
	{
		// Once the page is liked, the button stays hidden.
		if(GameSettings.FACEBOOK_LIKED)gameObject.SetActive(false);
	}
	
	public override void OnTouch()
	{
		Load();

		SingletonBehaviour<FacebookController>.Instance.LikeFanPage(OnResult);
	}
}

/*
 * Store pack button that writes its price, split into whole units and two-digit cents, and its
 * value to TextMesh fields at Start. Its touch handler has an empty body.
 */
using UnityEngine;

public class Pack : MenuButton {

	public TextMesh priceSmall;
	public TextMesh priceBig;
	public TextMesh _text_val1;
	public TextMesh currency;
	
	public int _val1;
	public int price;
	
	public ItemInStoreType type;
	
	public void setItem()
	{
		// Example: price 499 shows 4 in priceBig and 99 in priceSmall; 405 shows 4 and 05.
		priceSmall.text = (price % 100).ToString("00");
		priceBig.text = (price / 100).ToString();
		_text_val1.text = _val1.ToString();
		
	}
	
	void Start () {
	
		setItem();
	}
	
	void BuyCash()
	{
		
	}
	
	public override void OnTouch()
	{
	
	}


	void Update () {

	}
}

/*
 * Renders a cash or item-count label into the TextMesh on the same object, both in play mode and
 * in the editor. Cash labels subscribe to the main-menu update event and redraw when it fires with
 * their own id. Other labels redraw only through UpdateSelf or, outside play mode, every frame.
 */
using UnityEngine;
[ExecuteInEditMode]
public class Cash_or_Bullet_Text : MonoBehaviour
{
	private TextMesh text
	{
		get
		{
			return GetComponent<TextMesh>();
		}
	}
	public ItemAmountType type;	
	
	public string prefix;
	public string afix;
	public int amount;
	
	public bool bullet_time;		
	string icon = QuadStrings.cash; 
	
	int id = 113;

	void SetIconString()
	{
		if(bullet_time)	
			icon = "<quad material=1 size=110 x=0.75 y=0.75 width=0.25 height=0.25 />"; 
		else
			icon = QuadStrings.cash; 
	}
	
	void Awake()
	{
		SetIconString();
		if (type == ItemAmountType.CASH)
			EventDispatcherMainMenu.Update += UpdateText;
		UpdateSelf();
	}

	void OnDestroy()
	{
		EventDispatcherMainMenu.Update -= UpdateText;
	}
	
	public void UpdateSelf()
	{
		UpdateText(id);
	}
	
	void UpdateText(int _id)
	{
		// Events carrying any other id are ignored, so one broadcast can target a single label.
		if (_id == id)
		{
			string bt = bullet_time ? "s" : string.Empty;
			
			if (type == ItemAmountType.CASH)
				text.text = prefix + " " + Score.cash.ToString() + " " + icon + afix; 
			else
				text.text = prefix + " " + amount.ToString() + bt + " " + icon + afix; 
		}
	}
	
	
	void Update()
	{
		// Outside play mode, the icon and text are rebuilt every frame so inspector edits show at
		// once.
		if (!Application.isPlaying)
		{
			SetIconString();
			UpdateText(id);
		}
	}
}

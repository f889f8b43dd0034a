/*
 * Morphs a TextMesh from its current text into a target string, one character per frame after Swap
 * is called. On the first frame both strings are padded with spaces to equal length. Each later
 * Update copies the next target character over the current one until all are copied, which sets
 * finished.
 */
using UnityEngine;

public class TextSwap : MenuObjectListener 
{
	public TextMesh textMesh;
	
	public string target;
	
	public int progress = 0;
	private char[] current;
	
			
	public bool finished = true;
	private int hole;
	
	void Awake()
	{
		GetIdFromCamera();
		EventDispatcherMainMenu.Show += Show;
		EventDispatcherMainMenu.Hide += Hide;	
		
		// Hide with the object's own id always matches, so the object starts deactivated until the
		// dispatcher shows it.
		Hide(id);
		textMesh = GetComponent<TextMesh>();
	}
	
	public void Swap(string _target)
	{
		target = _target;
		finished = false;
		progress = 0;
	
	}
	
	void Start () 
	{

	}
	
	public override void OnShow()
	{

	}
	
	void Iter()
	{
		current[progress] = target[progress];
		textMesh.text = new string(current);
		
		progress++;
		if(progress == target.Length)
		finished = true;
		
	}
	
	void Update () 
	{
		if(!finished)
		{
		
			if(progress == 0)
				{
					// Example: swapping "GO" to "STOP" gives hole 2 and pads the text to "GO  ";
					// swapping "STOP" to "GO" gives hole -2 and pads the target to "GO  ".
					hole = target.Length - textMesh.text.Length;
					while(hole < 0)
					{
						target = target.Insert(target.Length, " ");
						hole++;
					}
					while(hole > 0)
					{
						textMesh.text = textMesh.text.Insert(textMesh.text.Length, " ");
						hole--;
					}
						
					current = textMesh.text.ToCharArray();
				}
		
		Iter();
		}
	}
}

/*
 * Typewriter effect for a menu TextMesh: on show it clears the text and reveals StartText one
 * character per step. During the reveal the main mesh carries two trailing characters taken from
 * randomCharSet, while a child copy shows only the revealed part. Update gates the steps: it waits
 * out timeDelay, accumulates frame time, then runs one step per 0.04 seconds of that time. When
 * previous is set, this text waits until that TextPrint reports finished.
 */
using UnityEngine;
using Stuff;

public class TextPrint : MenuObjectListener 
{
	public string StartText;
	private string text;
	private string randomCharSet = "DRIFT";
	
	public float speed = 4;
	public float timeDelay = 1;
	private TextMesh TextObject;
	private TextMesh SecondTextObject;
	
	public TextPrint previous;
	
	public int progress;
	public int progressSmall;
	public int textLength;
	public float time;
	public bool finished = false;
	private bool waitForReset = false;
	private int loop;
	
	
	void Awake()
	{
		GetIdFromCamera();
		EventDispatcherMainMenu.Show			+= Show;
		EventDispatcherMainMenu.Hide			+= Hide;
		TextObject = GetComponent<TextMesh>();
		StartText = TextObject.text;
		textLength = StartText.Length;
		
        // A second mesh with copied font, colour, material, anchor and alignment overlaps the main
        // one exactly, so it can show the clean prefix under the noisy one.
        var obj = new GameObject();
		obj.AddComponent<TextMesh>();
		SecondTextObject = obj.GetComponent<TextMesh>();
		
		SecondTextObject.transform.parent = transform;
	
		SecondTextObject.gameObject.SetParentAndResetTransform(gameObject, true);
		SecondTextObject.gameObject.layer = 18;
		SecondTextObject.font = TextObject.font;
		SecondTextObject.color = TextObject.color;
		SecondTextObject.fontSize = TextObject.fontSize;
		SecondTextObject.renderer.material = TextObject.renderer.material;
		SecondTextObject.anchor = TextObject.anchor;
		SecondTextObject.alignment = TextObject.alignment;
	}
	void Start () 
	{
		text = string.Empty;
		progress = 0;
		TextObject.text = text;
		SecondTextObject.text = text;
	}
	
	public void SetText(string s)
	{
		StartText = s;
		textLength = s.Length;
		text = string.Empty;
		progress = 0;

		if(TextObject)
		TextObject.text = text;

		if(SecondTextObject)
		SecondTextObject.text = text;
	}
	
	public override void OnShow()
	{
		Reset();
	}
	
	public virtual void Reset()
	{
		text = string.Empty;
		progress = 0;
		TextObject.text = text;
		SecondTextObject.text = text;

    }
	
	private void Iter()
	{
		// loop is never reset, so the trailing characters vary from one reveal to the next.
		loop = ( loop + 1 ) % randomCharSet.Length;
				
		if (progress < textLength - 1)
		{
		// Trace for "AB" with loop 0: loop becomes 1, then 'A' and 'R' are appended; loop becomes
		// 2 and 'I' is appended, so the main mesh shows "ARI". Removing two characters leaves "A"
		// for the second mesh.
		text = 	text.Insert(text.Length, string.Empty + StartText[progress]);
		text = 	text.Insert(text.Length, string.Empty + randomCharSet[loop]);
				
		loop = ( loop + 1 ) % randomCharSet.Length;
		text = 	text.Insert(text.Length, string.Empty + randomCharSet[loop]);
		TextObject.text = text;		
		
		text = 	text.Remove(text.Length - 1);
		text = 	text.Remove(text.Length - 1);				
		SecondTextObject.text = text;
		progress++;
		}
		else 
		{
		// The last character is added without trailing noise, so both meshes end on the full text.
		text = 	text.Insert(text.Length, string.Empty + StartText[progress]);
		TextObject.text = text;
		SecondTextObject.text = text;
		progress++;		
		}
	}
	
	private void UpdateIter()
	{

		// Each pass consumes 0.04 seconds: 0.03 of accumulated time gives one step, and 0.05 gives
		// two.
		while(time > 0)
		{
			if(previous && !previous.finished)
				return;
				
			if(progress < textLength)
			{
				Iter();
			}
			else if(progress == textLength)
			{
				TextObject.text = text;
				progress++;
				finished = true;
			}
			else 
				{}
			time-=0.04f;
		}

	}
	
	void Update () 
	{
		
		// Only the amount above 1 counts as delay: a timeDelay of 3 shows "_" for about two
		// seconds, and the default of 1 shows nothing.
		if(timeDelay > 1)
		{
			timeDelay-=Time.deltaTime;
			TextObject.text = "_";
			return;
		}
		
		// Frames are accumulated until at least 0.02 seconds have passed; the accumulator is
		// zeroed after each batch of steps.
		if(time < 0.02f)
		{
			time += Time.deltaTime;
			return;
		}

		UpdateIter();
		time = 0;
	}
}

/*
 * Static hub for menu visibility: a caller invokes OnShow, OnHide or OnUpdate on the scene
 * instance, and every listener subscribed to the static Show, Hide or Update event receives the
 * id. An id below 100 counts as an exclusive screen, so showing one first hides the previously
 * shown one.
 */
using UnityEngine;

public class EventDispatcherMainMenu : MonoBehaviour {

  	
  public delegate void EventHandler(int id);
  public static int previousID = -1; 
    
  public static event EventHandler Show;
  public static event EventHandler Hide;
  public static event EventHandler Update;
 
  protected static EventDispatcherMainMenu instance;

  /// <summary>
  /// Found lazily with FindObjectOfType on first access and cached; it stays null when no such
  /// component exists in the scene.
  /// </summary>
  public static EventDispatcherMainMenu Instance
  {
    get
    {
      if (instance == null)
      {
        instance = (EventDispatcherMainMenu) FindObjectOfType(typeof(EventDispatcherMainMenu));
        if (instance == null)
        {
        }
      }
      return instance;
    }
  }

  private static int lastId;

  public void OnShow(int id)
  {
      lastId = id;
      // Example: with previousID 3, OnShow(5) raises Hide(3), then Show(5), then stores 5;
      // OnShow(150) raises only Show(150) and leaves previousID at 5.
      if (id < 100 && Hide != null)
    		{Hide(previousID);}
	
      if (Show != null)
        Show(id);

      if (id < 100)
        previousID = id;
  }
    
    public void OnHide (int id)
  	{
		if (Hide != null)
			Hide (id);
  	}

    public void OnUpdate(int id)
  	{
  		if (Update != null)
    			Update(id);
  	}
    /// <summary>
    /// UpdateScore and UpdateCash raise Update with the fixed ids 111 and 113 respectively.
    /// </summary>
    public static void UpdateScore()
    {if(Update != null)Update(111);}

    public static void UpdateCash()
    {if(Update != null)Update(113);}
	
}

/*
 * Singleton that opens the main menu, the tutorial and the summary through the camera manager and
 * keeps a five-slot history of opened menu ids for going back. Every entry point except ChangeMenu
 * and Back clears that history.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    public GameObject StartPoint;
    public GameObject MainMenu;
    public CameraMenuParametrs StartMenu;    
    public Camera QuitMenu;
    
    static private MainMenuManager _instance;
    static public MainMenuManager instance { get { return _instance; } }
    static public bool IsInLoadingScreen {
        get {
            return (CameraManager.instance.currentCamera == CameraManager.instance.loadingCamera);
        }
    }

    static public bool IsInMainMenu {
        get {
            return (CameraManager.instance.currentCamera == CameraManager.instance.main_menu_home);
        }
    }

    void Awake()	{ _instance = this; }
    
    void Start() {
        LoadMainMenu();
        Score.isDirty = true;
        EventDispatcherMainMenu.UpdateScore();
    }
        

    /// <summary>
    /// History of menu ids: index 4 is the current menu and index 3 the one before it.
    /// </summary>
    private int[] prev= new int[5];

    private void ZeroPrev()
    {
        for (int i = 0; i < 5; i++)
        {
            prev[i] = 0;
        }
    }

    public void LoadMainMenu() {
        GameplayManager.Instance.TurnOffGameplay();
        GameplayManager.Instance.gameplayOn = false;
        ZeroPrev();
        CameraManager.instance.SetupForMainMenu();
    }
    public void ChangeToTutorial()
    {
        ZeroPrev();
        CameraManager.instance.ChangeToTutorialCamera();
    }
    public void LoadSummaryScreen()
    {
        GameplayManager.Instance.gameplayOn = false;
        ZeroPrev();
        CameraManager.instance.SetupForSummaryScreen();
    }
    public void CloseMainMenu() {
        MainMenu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shifts history left and appends id, e.g. [0,0,2,5,7] becomes [0,0,5,7,9] after
    /// ChangeMenu(9).
    /// </summary>
    public void ChangeMenu(int id)
    {
        prev[0] = 0;
        for (int i = 0; i < 4; i++)
        {
            prev[i] = prev[i + 1];
        }
        prev[4] = id;
        CameraManager.instance.ChangeCamera(id, false);
        EventDispatcherMainMenu.Instance.OnShow(id);
    }
    
    public void Back()
    {
        // Returns to prev[3], or to menu 0 when it equals prev[2]; e.g. [0,0,2,5,7] opens 5 and
        // becomes [0,0,0,2,5], and a further Back opens 2 and leaves [0,0,0,0,2].
        if (prev[3]==prev[2]){
            prev[3] = 0;
        }
        CameraManager.instance.ChangeCamera(prev[3], false);
        EventDispatcherMainMenu.Instance.OnShow(prev[3]);
        for (int i = 4; i > 1; i--)
        {
            prev[i] = prev[i-1];
        }
        
    }

    void Update() {
    }
}

/*
 * A menu button that, when touched, first hides a showing extra notification and reactivates the
 * main menu, then either steps back through menu history or switches to the menu with its id, and
 * can optionally reload the car container afterwards.
 */
using UnityEngine;

public class ChangeCameraMenu : MenuButton {
    public bool back = false;
    public bool resetCarCustomize = false;    
    public bool FireAds = false;
    public int id;
    public CameraMenuParametrs menu = null; //będzie null w menu
    
    /// <summary>
    /// When a linked menu is assigned, its id replaces whatever id was typed into the inspector.
    /// </summary>
    void Awake() {
        if (menu) {
            id = menu.id;
        }
    }
    void Start() {
    }
    
    void Update() {
    }

    public override void OnTouch() {
        if (!ExtraNotification.Instance.hide) {
            ExtraNotification.Instance.Hide();
            MainMenuManager.instance.MainMenu.SetActive(true);
        }

        if (back) {
            MainMenuManager.instance.Back();                
        } else {
            MainMenuManager.instance.ChangeMenu(id);
        }

        if (resetCarCustomize) {
            CarsContainer.Instance.Load();
        }
    }
}

/*
 * Listens to main-menu show and hide events under group 666 and calls Hide with its own id when
 * the current level's availability equals locked.
 */
using UnityEngine;

public class OnLockedLevel : MenuObjectListener
{
    public bool locked;

    void Awake()
    {
        superId = 666;
        GetIdFromCamera();
        EventDispatcherMainMenu.Show += Show;
        EventDispatcherMainMenu.Hide += Hide;
    }
   

    public override void OnShow()
    {
        if (LevelsManager.CurrentLevel.Available == locked)
            Hide(id);
        
    }
}

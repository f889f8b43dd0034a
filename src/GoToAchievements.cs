/*
 * Button that opens the achievements view, hides itself and shows Loading; enabling it again hides
 * Loading.
 */
using UnityEngine;

public class GoToAchievements : MenuButton {

    public GameObject Loading;
    void OnEnable()
    {
        Loading.SetActive(false);
    }

    public override void OnTouch()
    {
        SingletonBehaviour<GooglePlayServicesController>.Instance.ShowAchievements();
        Loading.SetActive(true);
        gameObject.SetActive(false);

    }

}

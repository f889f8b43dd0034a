/*
 * Button that opens the leaderboards view, hides itself and shows Loading; enabling it again hides
 * Loading.
 */
using UnityEngine;

public class GoToLeaderboards : MenuButton {
    public GameObject Loading;

    void OnEnable()
    {
        Loading.SetActive(false);
    }

    public override void OnTouch()
    {
        SingletonBehaviour<GooglePlayServicesController>.Instance.ShowLeaderboards();
        Loading.SetActive(true);
        gameObject.SetActive(false);

    }
}

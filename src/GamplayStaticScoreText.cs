/*
 * Text that starts hidden and is filled only when the menu's Show event calls OnShow. It then
 * writes the drift score, the spin score or the cash paid for the last race, once per show rather
 * than every frame.
 */
using UnityEngine;

public class GamplayStaticScoreText : MenuObjectListener {

    [SerializeField]
    public GameObject icon;
	public GameplayScoreTextType type = GameplayScoreTextType.DRIFT;
	// Use this for initialization
	void Awake () 
	{
        // Kept hidden until the menu's Show event arrives.
        gameObject.SetActive(false);
		GetIdFromCamera();
        // MenuObjectListener removes these handlers at destroy.
        EventDispatcherMainMenu.Show += Show;
        EventDispatcherMainMenu.Hide += Hide;

	}

    void ShowCash()
    {

        // ernedCash is the amount LeaderBoards.SaveNewScore paid for the last counted race.
        GetComponent<TextMesh>().text =  SingletonBehaviour<LeaderBoards>.Instance.ernedCash.ToString("F0");

    }

	public override void OnShow() 
	{

        if (type == GameplayScoreTextType.DRIFT)
		{

			GetComponent<TextMesh>().text = GameplayScore.driftScore.ToString("F0");

		}

		if( type == GameplayScoreTextType.SPIN )
		{
			GetComponent<TextMesh>().text = GameplayScore.spinScore.ToString("F0");
		} 

        if (type == GameplayScoreTextType.CASH)
        {

            ShowCash();

        }

	}
}

/*
 * Writes one live value to its TextMesh each frame, chosen by type. It can also drive a Stars
 * widget by comparing driftScore with the current level's three thresholds. starsSet caches the
 * count shown, so Stars.Setup runs only when the tier changes.
 */
using UnityEngine;

public class GameplayScoreText : MonoBehaviour {

	public Stars stars;
	public GameplayScoreTextType type = GameplayScoreTextType.DRIFT;
	TextMesh text;

	int starsSet = 0;

	// Use this for initialization
	void Start () 
	{

	}


	/// <summary>
	/// text is fetched here, and Update depends on it; the stars are reset to 0 on every enable.
	/// </summary>
	void OnEnable()
	{

		if( GetComponent<TextMesh>() != null )
        {

            text = GetComponent<TextMesh>();

        }


        starsSet = 0;
		if( stars ) 
		{
			stars.Setup( 0 );
		}

	}

	// Update is called once per frame
	void Update () {

		if( type == GameplayScoreTextType.DRIFT )
		{

			text.text = ((int)GameplayScore.driftScore).ToString();

		}
		else if( type == GameplayScoreTextType.SPIN )
		{
			text.text = GameplayScore.spinScore.ToString("F0");
		} 
		else if( type == GameplayScoreTextType.TIMESHIFT )
		{
			text.text = TimeControler.timeShift.ToString("F0");
		} 
		else if( type == GameplayScoreTextType.TIRES )
		{

			text.text = ( SingletonBehaviour<TiresManager>.Instance.tiresCondition * 100f ).ToString("F0") + "%";

		}

		if( stars ) 
		{
			// Checked from the highest threshold down. Example: thresholds {100,200,300} and
			// driftScore 250 give 2 stars; a score below stars[0] leaves the widget unchanged.
			if (GameplayScore.driftScore >= LevelsManager.CurrentLevel.stars [2]) {
				if( starsSet != 3 )
				{
					starsSet = 3;
					stars.Setup( 3 );
				}
			} else if (GameplayScore.driftScore >= LevelsManager.CurrentLevel.stars [1]) {
				if( starsSet != 2 )
				{
					starsSet = 2;
					stars.Setup( 2 );
				}
			} else if (GameplayScore.driftScore >= LevelsManager.CurrentLevel.stars [0]) {
				if( starsSet != 1 )
				{
					starsSet = 1;
					stars.Setup( 1 );
				}
			}
		}
	}
}

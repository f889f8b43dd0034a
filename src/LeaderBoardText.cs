/*
 * Text whose content depends on type: a level's saved best and stars, the current level's best,
 * the new run's score and stars, the star-reward bonus, or the current level's star thresholds and
 * rewards. Reset fills the text and then calls the base Reset. OnEnable runs Reset, so the text is
 * refreshed each time it is shown.
 */
using UnityEngine;

public class LeaderBoardText : TextPrint {

	public LeaderBoardTextType type = LeaderBoardTextType.ALL;
	public Level level;

	public override void Reset()
	{

		switch( type )
		{

			case LeaderBoardTextType.SPECIFIED:

				SetText( SingletonBehaviour<LeaderBoards>.Instance.TopScoreForLevel( level ).ToString() );
				// Needs a Stars component on the same object. TopScoreStars goes through
				// LeaderBoards.Stars, which also unlocks star achievements.
				GetComponent<Stars>().Setup( SingletonBehaviour<LeaderBoards>.Instance.TopScoreStars( level ) );
				break;

			case LeaderBoardTextType.CURRENT:

				SetText( SingletonBehaviour<LeaderBoards>.Instance.TopScoreForLevel().ToString() );
				GetComponent<Stars>().Setup( SingletonBehaviour<LeaderBoards>.Instance.TopScoreStars() );
				break;

			case LeaderBoardTextType.NEW:

				// Truncated to int, as SaveNewScore does, so the shown score matches the saved
				// one.
				SetText( ((int)GameplayScore.Value).ToString() );
				GetComponent<Stars>().Setup( SingletonBehaviour<LeaderBoards>.Instance.NewStars() );
				break;

			case LeaderBoardTextType.DEAL:
				
				SetText( SingletonBehaviour<LeaderBoards>.Instance.dealBonus.ToString( "F0" ) );
				// Hidden when the race crossed no new star threshold.
				if( SingletonBehaviour<LeaderBoards>.Instance.dealBonus == 0 )
				{
					HideSelf();
				}
				break;

			case LeaderBoardTextType.RECORD:
				
				// Always shows the placeholder text, whatever the record is.
				SetText( "?????" );
				break;

			case LeaderBoardTextType.FIRST_STAR:

				SetText( LevelsManager.CurrentLevel.stars[0].ToString( "F0" ) );

				break;

			case LeaderBoardTextType.SECOND_STAR:
				
				SetText( LevelsManager.CurrentLevel.stars[1].ToString( "F0" ) );
				
				break;

			case LeaderBoardTextType.THIRD_STAR:
				
				SetText( LevelsManager.CurrentLevel.stars[2].ToString( "F0" ) );
				
				break;

			case LeaderBoardTextType.FIRST_REWARD:


				SetText( LevelsManager.CurrentLevel.revenue[0].ToString( "F0" ) );

				break;

			case LeaderBoardTextType.SECOND_REWARD:
				

				SetText( LevelsManager.CurrentLevel.revenue[1].ToString( "F0" ) );
				
				break;

			case LeaderBoardTextType.THIRD_REWARD:
				
				SetText( LevelsManager.CurrentLevel.revenue[2].ToString( "F0" ) );
				
				break;

		}

		base.Reset();

	}
	
	void OnEnable()
	{
	
		Reset();

	}

}

/*
 * Drives the season and level selection menu. At start it builds one row of level buttons per
 * season. Each time a season is shown, SetMenu updates the arrows, leaderboard and score texts,
 * the locked or unlocked panels and the mode buttons. The next and previous buttons move
 * LevelsManager's current season before SetMenu redraws. Switching between free ride and time
 * attack writes the shared gameplay mode, notifies ChooseLevel listeners and refreshes the deal
 * panel, which shows the three revenue values of a time-attack level.
 */
using System.Collections.Generic;
using UnityEngine;
using Stuff;

public class MenuController_LevelChoose : MonoBehaviour
{	
	public TextPrint SeasonTittle;	
	public TextPrint SeasonEviromentName;
	
	public NextPreviousChooser NextButton;
	public NextPreviousChooser PreviousButton;
	public GameObject Tutorial;
	
	public List<List<ChooseLevel>> levelPanels = new List<List<ChooseLevel>>();
	public List<GameObject> SeasonPanels;
	
	public GameObject LockedSeasonPanel;
	public GameObject UnlockedSeasonPanel;
	public TextMesh SeasonTuUnlockText;
	public TextMesh FreeRideTuUnlockText;
	public TextMesh SeasonScoreText;
	public ButtonWithDelegate Button_TimeAtackMode;
 	public ButtonWithDelegate Button_FreeRide;
	public TextMesh WorldSeasonScore;
	public TextMesh WorldTotalScore;
	
	public ChooseLevel LevelPrefab;
	
	public GameObject Center;
	public GameObject Offset;
	
	public GameplayButton gamePlayButton;

    public GameObject DealPanel;
    public Cash_or_Bullet_Text Deal_star1;
    public Cash_or_Bullet_Text Deal_star2;
    public Cash_or_Bullet_Text Deal_star3;

	/// <summary>
	/// Every method reads the season through this property, so it always reflects LevelsManager's
	/// state at the moment of the call.
	/// </summary>
	Season CurrentSeason {get {return LevelsManager.CurrentSeason;}}
    void Start()
    {
		// Step between two neighbouring level buttons; a row is spread along this vector around
		// Center.
		Vector3 delta = Offset.transform.localPosition - Center.transform.localPosition;
        //Season buildDatabase
        foreach(Season season in SingletonBehaviour<LevelsManager>.Instance.seasons)
        {
			// levelPanels is indexed by season.id, so it only lines up when ids follow list order
			// starting at 0.
			levelPanels.Add(new List<ChooseLevel>());
			switch(season.id)
			{
			// Season 0 gets an empty list and no buttons.
			case 0:
				
				break;
			default:
				foreach(Level level in season.levels)
				{
					ChooseLevel chooseLevelPrefab = (ChooseLevel)Instantiate(LevelPrefab);
					// Buttons go under the panel whose index equals the season id, so SeasonPanels
					// needs an entry for every non-zero id.
					TransformUtilities.SetParentAndResetTransform(chooseLevelPrefab.gameObject, SeasonPanels[season.id], false);
					// Centres the row in reverse id order: with 5 levels, level 0 sits at 4-0-2 =
					// +2 steps, level 2 at 0 and level 4 at -2 steps from Center.
					chooseLevelPrefab.transform.localPosition = (season.levels.Count - 1 - level.id - (season.levels.Count - 1) / 2.0f) * delta + Center.transform.localPosition;
					chooseLevelPrefab.level = level;
					chooseLevelPrefab.gameObject.SetActive(true);
					
					levelPanels[season.id].Add(chooseLevelPrefab);
				}
				break;
			}
			
        }
		Button_FreeRide.OnTouchAction += OnFreeRide;
		Button_TimeAtackMode.OnTouchAction += OnAtackTime;
    }
	void OnFreeRide()
	{
		// The mode is written first, so OnSwitchMode listeners and updateDealPanel already see the
		// new mode.
		SingletonBehaviour<GameplayManager>.Instance.type = GameplayManager.GameplayMode.FREE_RIDE;
		Button_FreeRide.GetComponent<TextMesh>().color = Color.white;
		Button_TimeAtackMode.GetComponent<TextMesh>().color = Color.gray;
		
		if (ChooseLevel.OnSwitchMode != null)
			ChooseLevel.OnSwitchMode();
		
		updateDealPanel(LevelsManager.CurrentLevel);
		
		// Play is offered only when free ride is unlocked; otherwise the text below shows the
		// total score still required.
		gamePlayButton.gameObject.SetActive(CurrentSeason.AvailableFreeRide);
		
		if (!CurrentSeason.AvailableFreeRide)
		{
			FreeRideTuUnlockText.gameObject.SetActive(true);
			FreeRideTuUnlockText.text = "TO UNLOCK: \n" + 
			QuadStrings.star + 
				CurrentSeason.Score_Needed_To_Unlock_FreeRide.ToString() + " total score";
		}
		else
		{
			FreeRideTuUnlockText.gameObject.SetActive(false);
		}
	}
	void OnAtackTime()
	{
		SingletonBehaviour<GameplayManager>.Instance.type = GameplayManager.GameplayMode.TIME_ATACK;
		Button_FreeRide.GetComponent<TextMesh>().color = Color.gray;
		Button_TimeAtackMode.GetComponent<TextMesh>().color = Color.white;
		
		if (ChooseLevel.OnSwitchMode != null)
			ChooseLevel.OnSwitchMode();
		
		updateDealPanel(LevelsManager.CurrentLevel);
		
		// Time attack can always be played from an unlocked season, so the free-ride unlock hint
		// is hidden.
		gamePlayButton.gameObject.SetActive(true);
		
		FreeRideTuUnlockText.gameObject.SetActive(false);
	}
	void OnEnable()
	{
		NextButton.Next += Next;
		PreviousButton.Previous += Previous;
		// Redraws at once, so the menu matches the current season every time it becomes visible.
		SetMenu();
		
		// Selecting a level refreshes the deal panel while this menu is enabled; OnDisable removes
		// the handler again.
		ChooseLevel.OnChooseLevelAction += updateDealPanel;
	}
	void OnDisable()
	{
		NextButton.Next -= Next;
		PreviousButton.Previous -= Previous;
		
		ChooseLevel.OnChooseLevelAction -= updateDealPanel;
	}
	void Next()
	{
		// Next and Previous move LevelsManager's season first, then redraw from it.
		LevelsManager.NextSeason();
        SetMenu();
	}
	void Previous()
	{
        LevelsManager.PreviousSeason();
		SetMenu();
	}
	void UpdateLevelPanels()
	{
		if (!CurrentSeason.tutorial)
		{
			// For a regular season, touches its first level button, so a level is chosen as soon
			// as the season appears.
			if (levelPanels.Count >= CurrentSeason.id)
				levelPanels[CurrentSeason.id][0].OnTouch();
		}
		else
		{
			// In a tutorial season, LevelsManager's tutorial level goes straight to the
			// ChooseLevel listeners and both mode buttons are hidden.
			if (ChooseLevel.OnChooseLevelAction != null)
				ChooseLevel.OnChooseLevelAction(SingletonBehaviour<LevelsManager>.Instance.tutorial);
			Button_TimeAtackMode.gameObject.SetActive(false);
			Button_FreeRide.gameObject.SetActive(false);
		}
	}
	void SetMenu()
	{
	    // The previous arrow is hidden on season 0 and the next arrow on the last season.
	    PreviousButton.gameObject.SetActive(CurrentSeason.id != 0);
        NextButton.gameObject.SetActive(!CurrentSeason.IsLast);
                
		if (CurrentSeason.tutorial)
			WorldSeasonScore.text = "N/A";
		else
		{
			if (CurrentSeason.IsLast)
				WorldSeasonScore.text = "N/A";
			else
				WorldSeasonScore.text = SingletonBehaviour<GooglePlayServicesController>.Instance[(PluginsConfiguration.Leaderboards)CurrentSeason.id];
		}
		
		WorldTotalScore.text = SingletonBehaviour<GooglePlayServicesController>.Instance[PluginsConfiguration.Leaderboards.totalScore];
		
		setTittle();
		HideShowPanel(CurrentSeason.id);
		
		// The last season is a placeholder page ("SOON MORE LEVELS!"): both panels stay hidden and
		// no level or mode is selected.
		if (CurrentSeason.IsLast)
		{
			LockedSeasonPanel.SetActive(false);
        	UnlockedSeasonPanel.SetActive(false);
			return;
		}
			
		
		LockedSeasonPanel.SetActive(!CurrentSeason.Availabe);
        UnlockedSeasonPanel.SetActive(CurrentSeason.Availabe);
		// Called before SetUnlockedSeasonPanel, whose mode handler then refreshes the deal panel
		// from LevelsManager.CurrentLevel.
		UpdateLevelPanels();

        if (!CurrentSeason.Availabe)
        {
            SetLockedSeasonPanel();
        }
        else
        {
            SetUnlockedSeasonPanel();
        }
			
	}
    
	void SetLockedSeasonPanel()
	{
		// Seasons above 1 unlock with points from the previous season; seasons 0 and 1 ask for the
		// tutorial to be finished.
		if (CurrentSeason.id > 1)
		{
	        SeasonTuUnlockText.text = "TO UNLOCK: " + 
					QuadStrings.star + 
					CurrentSeason.PointsToUnlock.ToString() +  " from previous season" ;
		}
		else{
            
            SeasonTuUnlockText.text = "TO UNLOCK: "+"Finish tutorial"+QuadStrings.clear;
		}
		
		// A locked season offers no mode choice, so both mode buttons and the free-ride hint are
		// hidden.
		Button_TimeAtackMode.gameObject.SetActive(false);
		Button_FreeRide.gameObject.SetActive(false);
		FreeRideTuUnlockText.gameObject.SetActive(false);
		

	}
	void SetUnlockedSeasonPanel()
	{
		if (CurrentSeason.tutorial)
		{
			Button_TimeAtackMode.gameObject.SetActive(false);
			Button_FreeRide.gameObject.SetActive(false);
		}
		else
		{
			Button_TimeAtackMode.gameObject.SetActive(true);
			Button_FreeRide.gameObject.SetActive(true);
		}
		// Reapplies the stored mode, so the button colours, play button and deal panel match it
		// for the newly shown season.
		if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
			OnFreeRide();
		else
			OnAtackTime();

	}

    void updateDealPanel(Level level)
    {
        // The panel shows only for non-tutorial levels in time attack; it reads revenue[0] to
        // revenue[2], so such levels need three entries.
        if (level.season.tutorial || SingletonBehaviour<GameplayManager>.Instance.type != GameplayManager.GameplayMode.TIME_ATACK)
        {
            DealPanel.SetActive(false);
        }
        else
        {
            DealPanel.SetActive(true);
            Deal_star1.amount = level.revenue[0];
            Deal_star2.amount = level.revenue[1];
            Deal_star3.amount = level.revenue[2];

            // Amounts are assigned first, so each UpdateSelf redraws with the new value.
            Deal_star1.UpdateSelf();
            Deal_star2.UpdateSelf();
            Deal_star3.UpdateSelf();
         }
    }
	void setTittle()
	{
        
		string Sname;
		if (LevelsManager.CurrentSeason.IsLast)
		{
            Sname = "SOON MORE LEVELS!";
            SeasonScoreText.text = "0";
	        SeasonTittle.SetText(Sname);
			return;
		}
			
	    if (LevelsManager.CurrentSeason.tutorial)
            Sname = "TUTORIAL";
	    else
            Sname = "SEASON " + "0" + CurrentSeason.id.ToString();
        // The title joins label and season name with an en dash, e.g. "TUTORIAL – " followed by
        // the name.
        SeasonTittle.SetText(Sname + " " + '–' + " " + LevelsManager.CurrentSeason.name);
	    SeasonScoreText.text = CurrentSeason.TopScore.ToString();
	}
	void HideShowPanel(int id)
	{
		// Only the panel whose index equals id stays active; all others are hidden.
		for (int i = 0; i < SeasonPanels.Count; i++)
			SeasonPanels[i].SetActive(i == id);
	}
}

/*
 * Level-select tile that shows a level's number, lock or leaderboard text, and highlights its
 * border when that level is chosen. All tiles share the static OnChooseLevelAction, so touching an
 * available tile broadcasts its level and every enabled tile marks or unmarks its own border.
 * OnSwitchMode makes every enabled tile refresh.
 */
using System;

using Stuff;

using UnityEngine;

public class ChooseLevel : MonoBehaviour, IDelegateForButton
{
	public ChooseLevelType type = ChooseLevelType.NEXT;
	
	public TextPrint textPrint;
	
	public Border border;
	
	public static Action<Level> OnChooseLevelAction;
	public static Action OnSwitchMode;
	
	public Level level;
	
	public GameObject wip;
	public GameObject locker;
	public TextMesh number;
	public LeaderBoardText leaderBoardText;
	// Use this for initialization
	void Awake ()
	{
	}
	
	void Start ()
	{
	}

	void OnEnable()
	{
		OnChooseLevelAction += OnChooseLevel;
		OnSwitchMode += SetUp;
		
		SetUp();
	}
	void OnDisable()
	{
		OnChooseLevelAction -= OnChooseLevel;
		OnSwitchMode -= SetUp;
	}
	
	void SetUp()
	{
		// In the last season the tile shows only the placeholder object, whatever level it holds.
		if (LevelsManager.CurrentSeason.IsLast)
		{
			number.text = string.Empty;
			
			locker.SetActive(false);
			
			number.gameObject.SetActive(false);
			leaderBoardText.gameObject.SetActive(false);
			
			wip.SetActive(true);
		}
		else if (level != null)
		{
			wip.SetActive(false);
			
			// Level ids start at zero, so id 0 shows "1".
			number.text = (level.id + 1).ToString();
			
			
			locker.SetActive(!level.Available);
			number.gameObject.SetActive(level.Available);
			
			leaderBoardText.level = level;
			// Leaderboard text appears only for available levels in time-attack mode.
			leaderBoardText.gameObject.SetActive(level.Available && (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.TIME_ATACK));
		}
	}
	
	void OnChooseLevel(Level obj)
	{
		if (obj == level)
			border.marked = true;
		else
			border.marked = false;
		
		border.SetBorder();
	}
	
	public void OnTouch()
	{
		if (level.Available)
			OnChooseLevelAction(level);
	}
}

/*
 * Owns the seasons and environments and the static current season and level. The first read of
 * CurrentSeason, or Start, runs Load once: it loads each season, picks the season saved under
 * "seasonc" and sets up its first level. SetupLevel hides every other level, shows the chosen one,
 * makes it CurrentLevel and activates only its environment; ChooseLevel's action also calls it.
 * StartGameplay and StopGameplay forward to the manager for CurrentLevel's type. In the editor,
 * Update rebuilds the seasons and environment lists every frame.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class LevelsManager : SingletonBehaviour<LevelsManager>
{

    [SerializeField]
    public List<GameObject> Enviroments = new List<GameObject>();

    [SerializeField]
    public List<Season> seasons = new List<Season>();


    public Level tutorial;
    public Transform DefaultStartPosition;

	/// <summary>
	/// Static, so Load's one-time guard is shared by every instance.
	/// </summary>
	private static bool loaded = false;
    private static Season _currentSeason = null;
    public static Level CurrentLevel = null;

    /// <summary>
    /// Called with the new season whenever the CurrentSeason setter runs, that is, on NextSeason
    /// and PreviousSeason.
    /// </summary>
    public static System.Action<Season> OnChooseSeasonAction = null;

    public static Season CurrentSeason
    {
        get
        {
            if (loaded == false)
            {
                Load();
            }

            return _currentSeason;
        }
        private set
        {
			
            // The value is turned back into an index with ArrayClamp, so the stored season is
            // always an entry of the list; each set also notifies and saves.
            _currentSeason = SingletonBehaviour<LevelsManager>.Instance.seasons[Stuff.MathfUtilities.ArrayClamp(value.id, SingletonBehaviour<LevelsManager>.Instance.seasons.Count)];

            if (OnChooseSeasonAction != null)
            {

                OnChooseSeasonAction(_currentSeason);

            }

            Save();
        }
    }

    public static void SetupLevel(Level level)
    {
        foreach (Season season in SingletonBehaviour<LevelsManager>.Instance.seasons)
        {
            foreach (Level l in season.levels)
            {

                // Every level of every season is checked, so only the chosen level remains shown.
                if (l != level)
                {

                    l.Hide();

                }

            }

        }

        level.Show();

        CurrentLevel = level;

        LoadEnviro(level.GetEnviro());
    }


    void Start()
    {

        if (Application.isPlaying)
        {

            // The tutorial is current until Load replaces it with the saved season's first level; a
            // Load that already ran has set the level, and it stays.
            if (loaded == false) CurrentLevel = tutorial;
            // Picking a level in the menu sets it up through SetupLevel.
            ChooseLevel.OnChooseLevelAction += SetupLevel;
            Load();

        }

    }

    void Update()
    {

        if (!Application.isPlaying)
        {

            // Editor-only rebuild, running every frame in edit mode.
            seasons = Stuff.HierarchyUtilities.GetListOfComponentsInChildren<Season>(SingletonBehaviour<LevelsManager>.Instance);
            seasons.Sort();

            Enviroments = new List<GameObject>();

            foreach (Season s in SingletonBehaviour<LevelsManager>.Instance.seasons)
            {

                s.Load();

                foreach (Level l in s.levels)
                {

                    // Levels are renamed "@" plus their id.
                    l.name = "@" + l.id;



                    GameObject e = l.GetEnviro();

                    // Shared environments are listed once; LoadEnviro switches only the
                    // environments in this list.
                    if (!Enviroments.Contains(e))
                    {

                        Enviroments.Add(e);

                    }

                }

            }

        }

    }


    static void Load()
    {

        if (loaded == false)
        {

            foreach (Season s in SingletonBehaviour<LevelsManager>.Instance.seasons)
            {

                s.Load();

            }

            // The saved id goes through ArrayClamp with the season count; with no saved value, id
            // 0 is used.
            _currentSeason = SeasonFromId(PlayerPrefs.GetInt("seasonc", 0));

            // The chosen season needs at least one level.
            SetupLevel(_currentSeason.levels[0]);

            loaded = true;

        }


    }

    static void Save()
    {

        PlayerPrefs.SetInt("seasonc", _currentSeason.id);

    }

    static Season SeasonFromId(int id)
    {

        return SingletonBehaviour<LevelsManager>.Instance.seasons[Stuff.MathfUtilities.ArrayClamp(id, SingletonBehaviour<LevelsManager>.Instance.seasons.Count)];

    }

    public static void NextSeason()
    {

        // Goes through the setter, so the change is saved and OnChooseSeasonAction runs.
        CurrentSeason = SeasonFromId(CurrentSeason.id + 1);

    }

    public static void PreviousSeason()
    {

        CurrentSeason = SeasonFromId(CurrentSeason.id - 1);

    }


    public void StartGameplay()
    {
		if( CurrentLevel.startPoint != null )
		{
			SingletonBehaviour<CarMain>.instance.SetStartPosition( CurrentLevel.startPoint );
		}
		else
		{
			SingletonBehaviour<CarMain>.instance.SetStartPosition( DefaultStartPosition );
		}

        // Only DriftBurner and Tutorial levels start a manager; other types start nothing.
        switch (CurrentLevel.type)
        {

            case LevelType.DriftBurner:

                SingletonBehaviour<DriftBurnerManager>.Instance.StartGameplay();
                break;

            case LevelType.Tutorial:

                SingletonBehaviour<TutorialManager>.Instance.StartGameplay();
                break;

        }

    }

    public void StopGameplay()
    {
        switch (CurrentLevel.type)
        {

            case LevelType.DriftBurner:

                SingletonBehaviour<DriftBurnerManager>.Instance.StopGameplay();
                break;

            case LevelType.Tutorial:

                SingletonBehaviour<TutorialManager>.Instance.StopGameplay();
                break;

        }

    }

    public static void LoadEnviro(GameObject _enviroment)
    {

        // A null environment is logged and leaves every environment as it was.
        if (_enviroment == null)
        {

            Debug.LogError("WTF... NO ENVIROMENT, FIX THAT");
            return;

        }

        foreach (GameObject e in SingletonBehaviour<LevelsManager>.instance.Enviroments)
        {

            // Only the matching environment stays active; one missing from the list leaves all of
            // them inactive.
            e.SetActive(_enviroment == e);

        }

    }

}

/*
 * One level of a season. It holds a start point, its Spoot children sorted, three star thresholds
 * with rewards, and an environment. The component also runs in the editor: Awake's setup runs only
 * in play mode, and Update draws the start direction only in the editor. Available combines the
 * season's unlock state, the player's total score and the current gameplay mode.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[ExecuteInEditMode]
public class Level : MonoBehaviour, System.IComparable<Level>
{

    public int id = 0;
    public LevelType type = LevelType.DriftBurner;
    public List<Spoot> spoots = new List<Spoot>();
    public DummiesForSpoots dummies;
    public Transform startPoint;

    /// <summary>
    /// Indexed 0 to 2 by LeaderBoards, GameplayScoreText and LeaderBoardText.
    /// </summary>
    public int[] stars;
    public int[] revenue;

    public int scoreNeeded = 0;
    public int DriftBurnerSpootCount = 1;
    public float DriftBurnerTimeScale = 1f;

    public GameObject enviro;

    public Season season;

    public GameObject GetEnviro()
    {
        // A level with no environment of its own uses its season's.
        if (enviro == null)
        {

            return season.enviro;

        }

        return enviro;

    }

    /// <summary>
    /// Example: season 2, level 5 gives "2.5", so the score key is "leaderboards2.5".
    /// </summary>
    public string PlayerPreffsString { get { return season.id + "." + id; } }
    public int LeaderBoardScore { get { return PlayerPrefs.GetInt("leaderboards" + PlayerPreffsString, 0); } set { PlayerPrefs.SetInt("leaderboards" + PlayerPreffsString, value); } }

    public bool Available
    {
        get
        {
            bool available = season.Availabe && scoreNeeded <= Score.score;
            if (available == false)
            {

                return false;

            }

            // In TIME_ATACK any unlocked level is open; in free ride the season must also allow
            // free ride.
            if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.TIME_ATACK)
            {

                return true;

            }

            return season.AvailableFreeRide;
        }


    }

    public void Show()
    {
        season.gameObject.SetActive(true);
		gameObject.SetActive( true );
    }

    public void Hide()
    {
		gameObject.SetActive( false );
    }

	void Awake ()
	{

        if (Application.isPlaying)
        {
            
            // Ordered by Spoot's own comparison.
            spoots = gameObject.GetComponentsInChildren<Spoot>().ToList();
			spoots.Sort();

            SetCollector();

		}

	}

    void SetCollector()
    {

        // Level types other than these two leave collectorManager unchanged.
        switch (type)
        {

            case LevelType.DriftBurner:

                collectorManager = SingletonBehaviour<DriftBurnerManager>.Instance;
                break;

            case LevelType.Tutorial:

                collectorManager = SingletonBehaviour<TutorialManager>.Instance;
                break;

        }

    }

    // Use this for initialization
    void Start () 
	{

        if (startPoint != null)
        {

            // Drops the start point's height while keeping x and z: (4,2,7) becomes (4,0,7).
            startPoint.transform.position = Vector3.right * startPoint.transform.position.x + Vector3.forward * startPoint.transform.position.z;
            
        }

	}
	
	// Update is called once per frame
	void Update () 
	{

        if (!Application.isPlaying)
        {

            if (startPoint != null)
            {

                Debug.DrawRay(startPoint.transform.position, startPoint.transform.forward * 10f, Color.blue);

            }

        }

	}


    public ICollectorManager collectorManager;

    /// <summary>
    /// Orders levels by id.
    /// </summary>
    public int CompareTo(Level other)
    {

        return id.CompareTo(other.id);

    }
}

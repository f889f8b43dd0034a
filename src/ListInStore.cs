/*
 * Pages through groups of store objects, keeping one group active at a time in response to the
 * Next and Previous events of the two choosers. OnEnable subscribes to the events and opens page
 * 0, and OnDisable unsubscribes. Setup shows only the buttons the page needs and switches each
 * group's objects on or off.
 */
using UnityEngine;

[System.Serializable]
public class ListInStoreEntity
{

    [SerializeField]
    public GameObject[] allObjects;

}

public class ListInStore : MonoBehaviour {
    
    public NextPreviousChooser NextButton;
    public NextPreviousChooser PreviosButton;

    [SerializeField]
    public ListInStoreEntity[] allLists;

    int id = 0;

    void Next()
    {

        ++id;
        // Wraps past the last page: with 3 lists, id 2 becomes 0.
        id = id % allLists.Length;
        Setup();

    }

    void Previous()
    {

        --id;
        // Stops at the first page instead of wrapping.
        if (id < 0)
        {

            id = 0;

        }
        Setup();

    }

    void Setup()
    {

        // With a single list, the first branch applies, so Next stays visible.
        if (id == 0)
        {

            PreviosButton.gameObject.SetActive(false);
            NextButton.gameObject.SetActive(true);

        }
        else if (id == allLists.Length - 1)
        {

            PreviosButton.gameObject.SetActive(true);
            NextButton.gameObject.SetActive(false);

        }
        else
        {

            PreviosButton.gameObject.SetActive(true);
            NextButton.gameObject.SetActive(true);

        }
        
        for (int i = 0; i < allLists.Length; i++)
        {

            foreach (GameObject entity in allLists[i].allObjects)
            {


                // The objects of the current page are turned on and those of every other page
                // turned off.
                entity.SetActive( i == id );

            }
        }

    }

    void OnEnable()
    {

        // Each enable starts again from the first page.
        id = 0;

        NextButton.Next += Next;
        PreviosButton.Previous += Previous;

        Setup();
        
    }


    void OnDisable()
    {

        NextButton.Next -= Next;
        PreviosButton.Previous -= Previous;

    }


}

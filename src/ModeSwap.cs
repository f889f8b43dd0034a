/*
 * Button that cycles through modesStrings on each touch, shows the current entry, then sends show
 * event 666.
 */
using UnityEngine;
public class ModeSwap : MenuButton
{
    public string[] modesStrings;
    int id;
    void Start()
    {
        GetComponent<TextSwap>().Swap(modesStrings[id]);
        GetId();
        SetText();
    }

    void Update()
    {

    }
    void IterId()
    {
        // Wraps after the last entry: with 3 strings, id 2 becomes 0.
        id = (++id) % modesStrings.Length;
    }

    public int GetId()
    {
        return id = 0;
    }

    public void SetText()
    {
        GetComponent<TextSwap>().Swap(modesStrings[id]);
       
    }

    public override void OnTouch()
    {
        IterId();
        SetText();

        EventDispatcherMainMenu.Instance.OnShow(666);
    }
}

/*
 * Menu button for one level type. It picks its label from the type on Awake and prints it on
 * Start. On touch it greys out every other ModeChoose in the scene, restores its own colour and
 * sends show event 666 to the main-menu dispatcher.
 */
using UnityEngine;

public class ModeChoose : MenuButton
{
    public LevelType type;

    Color orginalColor;
    string text;
    /// <summary>
    /// Half grey, slightly transparent; used for modes that are not selected.
    /// </summary>
    Color DISACTIVE = new Color(0.5f,0.5f,0.5f,0.85f);

    void Awake()
    {
        switch (type)
        {
            case LevelType.DriftBurner:
                text = "Drift Burner";
                break;
            case LevelType.DriftParking:
                text = "Drift Parking";
                break;
            case LevelType.Track:
                text = "Drift Track";
                break;
            default:
                text = string.Empty;
                break;

        }
        // Captures the scene colour so TurnOn can restore it; the first child's text gets the same
        // colour.
        orginalColor = GetComponent<TextMesh>().color;
        
    }
    protected void TurnOn()
    {
        GetComponent<TextMesh>().color = orginalColor;
        transform.GetChild(0).GetComponent<TextMesh>().color = orginalColor;
    }
    protected void TurnOff()
    {
        GetComponent<TextMesh>().color = DISACTIVE;
        transform.GetChild(0).GetComponent<TextMesh>().color = DISACTIVE;
    }

    void Start()
    {
        GetComponent<TextPrint>().SetText(text);
    }

    void Update()
    {

    }
    public override void OnTouch()
    {
        // Only active ModeChoose objects are found; each one with the same type, including this
        // one, turns on.
        ModeChoose[] mm = FindObjectsOfType(typeof(ModeChoose)) as ModeChoose[];

        foreach (ModeChoose m in mm)
        {
            if (m.type != type)
                m.TurnOff();
            else
                m.TurnOn();
        }

        EventDispatcherMainMenu.Instance.OnShow(666);
    }
}

using UnityEngine;

public class ScoreText : MonoBehaviour {
    TextMesh text;
    int id = 111;
	// Use this for initialization
    void Awake()
    {
        text = GetComponent<TextMesh>();
        EventDispatcherMainMenu.Update += UpdateText;
    }
    void OnDestroy()
    {
        EventDispatcherMainMenu.Update -= UpdateText;
    }
    void UpdateText(int _id)
    {
        // Only updates for event id 111.
        if (_id == id)
        {
            text.text = Score.score.ToString();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class RegistrAsABackButton : MonoBehaviour {

    /// <summary>
    /// Only one back button is held at a time; the last one enabled wins.
    /// </summary>
    void OnEnable()
    {
        InputKeysManager.backButton = GetComponent<MenuButton>();
    }

    void OnDisable()
    {
        // Clears the slot even if another button has since registered itself.
        InputKeysManager.backButton = null;
    }
}

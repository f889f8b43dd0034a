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
        // Clears the slot only while it still holds this button, not one registered since.
        if (InputKeysManager.backButton == GetComponent<MenuButton>())
            InputKeysManager.backButton = null;
    }
}

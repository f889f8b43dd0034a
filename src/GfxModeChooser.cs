/*
 * Menu button that cycles PerformaceCheck.id through 0 to 3 and labels the choice. Each label
 * refresh also saves the id and applies the mode, including the refresh on every OnEnable.
 */
using UnityEngine;

public class GfxModeChooser : MenuButton {

    void OnEnable()
    {

        SetMode();

    }

    void SetMode()
    {

        string mode = "GFX: ";

        if (PerformaceCheck.id == 0)
        {

            mode += "auto";

        }

        if (PerformaceCheck.id == 1)
        {

            mode += "low";

        }

        if (PerformaceCheck.id == 2)
        {

            mode += "high";

        }

        if (PerformaceCheck.id == 3)
        {

            mode += "ultra";

        }

        GetComponent<TextMesh>().text = mode;

        PerformaceCheck.Save();
        SingletonBehaviour<PerformaceCheck>.Instance.ChangeMode();
    }

    public override void OnTouch()
    {

        // Wraps 3 back to 0.
        PerformaceCheck.id = (PerformaceCheck.id + 1) % 4;

        if (PerformaceCheck.id < 0)
        {

            PerformaceCheck.id = 0;

        }

        SetMode();

    }

}

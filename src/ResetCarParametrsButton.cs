/*
 * A menu button that resets the current car's stats when touched.
 */
using UnityEngine;

public class ResetCarParametrsButton : MenuButton {

    public override void OnTouch()
    {
        CurrentCar.car.ResetStats();
    }
}

/*
 * Adds up the run's score in two static totals that Value sums for LeaderBoards. Update adds spin
 * and drift points weighted by frame time, but only during a run. DriftBurnerScore and
 * ParkingDrift add one-off drift bonuses and show them on an alert. In free-ride mode nothing is
 * scored.
 */
using UnityEngine;

public class GameplayScore : SingletonBehaviour<GameplayScore> {

    public static float spinScore = 0;
    public static float driftScore = 0;

    public static float Value
    {
        get
        {
            return spinScore + driftScore;
        }
    }

    public static float earnedCash
    {
        get
        {
            return 0;
        }
    }

    public Allert allert0;
    public Allert allert1;

    public void DriftBurnerScore(float level, int bonus)
    {
        if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
        {
            return;

        }

        // Example: currentDriftPoint 2, level 3 and bonus 10 add 2*5*3+10 = 40; the alert shows
        // "30" and "+10".
        driftScore += DriftOutput.currentDriftPoint * 5f * level + bonus;

        allert0.SetText((DriftOutput.currentDriftPoint * 5f * level).ToString("F0"), bonus > 0 ? "+" + bonus.ToString() : string.Empty);
        allert0.RunAnimate();
    }

    public void ParkingDrift(float precision, float drift)
    {

        if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
        {
            return;
        }

        // Example: precision 0.8 and drift 50 add 40; the alert shows "80%" and "*50".
        driftScore += drift * precision;

        allert1.SetText((precision * 100f).ToString("F0") + "%", "*" + drift.ToString("F0"));
        allert1.RunAnimate();



    }

    public static void Reset()
    {

        spinScore = 0;
        driftScore = 0;

    }

    void Update()
    {
        if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
        {
            return;
        }

        if (!SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
        {

            return;

        }

        // Points at or below 0.33 add nothing; a point of 0.5 held for 2 seconds adds 1.
        if (DriftOutput.currentSpinPoint > 0.33f)
        {

            spinScore += Time.deltaTime * DriftOutput.currentSpinPoint;

        }

        if (DriftOutput.currentDriftPoint > 0.33f)
        {
            driftScore += Time.deltaTime * DriftOutput.currentDriftPoint;

        }

    }

}

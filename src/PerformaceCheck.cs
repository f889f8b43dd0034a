/*
 * Picks a graphics level and sets the particle emitter's emission and energy to match. The saved
 * GFXMode selects it: 0 is automatic, 2 is high, 3 is ultra, and any other value turns both off.
 * In automatic mode, Update tracks a smoothed frame time. It turns high graphics off above 0.045 s
 * and back on below 0.04 s, but only with more than 512 MB of memory. It then reapplies the
 * emitter settings every frame.
 */
using UnityEngine;

public class PerformaceCheck : SingletonBehaviour<PerformaceCheck>
{
    public ParticleEmitter particleEmiter;
    public static bool gfx_high = true;
    public static bool gfx_ultra = false;


    public static bool ovverdrived_high = false;
    public static bool ovverdrived_ultra = false;
    public static bool auto = false;

    public static int id;
	
    void Start()
    {
        // Sets the starting level for automatic mode; a fixed mode overwrites it in ChangeMode.
        if (SystemInfo.systemMemorySize < 512)
            gfx_high = false;
        else
            gfx_high = true;


        Load();
        ChangeMode();
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("GFXMode", id);
    }
    public static void Load()
    {
        id = PlayerPrefs.GetInt("GFXMode", 0);
    }
    public void ChangeMode()
    {
        auto = id == 0;
        ovverdrived_high = id == 2;
        ovverdrived_ultra = id == 3;
        if (auto)
        {
            
        }
        else
        {
            gfx_high = ovverdrived_high;
            gfx_ultra = ovverdrived_ultra;
        }

        if (gfx_ultra)
        {
            particleEmiter.minEmission = 30;
            particleEmiter.maxEmission = 120;
            particleEmiter.minEnergy = 2;
            particleEmiter.maxEnergy = 7;
        }
        else if (gfx_high)
        {
            particleEmiter.minEmission = 10;
            particleEmiter.maxEmission = 30;
            particleEmiter.minEnergy = 0.3f;
            particleEmiter.maxEnergy = 3;
        }
        else
        {
            particleEmiter.minEmission = 0;
            particleEmiter.maxEmission = 0;
            particleEmiter.minEnergy = 0;
            particleEmiter.maxEnergy = 0;
        }
    }
    float smooth_performace_rate = 0.05f;
    float inverse_attempts = 1f;
    void Update()
    {
        if (!auto)
            return;
        
        // Smoothing speeds: frames slower than the average raise it at rate 0.25, faster frames
        // lower it at rate 2, both scaled by inverse_attempts.
        float T = (smooth_performace_rate < Time.deltaTime) ? 1 / 4f : 1 / 0.5f;
        T = T * inverse_attempts;
        
        smooth_performace_rate = Mathf.Lerp(smooth_performace_rate, Time.deltaTime, T*Time.deltaTime);
        
        if (gfx_high && smooth_performace_rate > 0.045f)
        {
            
            gfx_high = false;
            // Each drop halves inverse_attempts, slowing later smoothing so the level flips less
            // often; each raise adds 0.1, kept within 0.01 to 1.
            inverse_attempts *= 0.5f;
            inverse_attempts = Mathf.Clamp(inverse_attempts, 0.01f, 1);
        }
        else if (!gfx_high && smooth_performace_rate < 0.04 && SystemInfo.systemMemorySize > 512)
        {
            gfx_high = true;
            inverse_attempts += 1 / 10f;
            inverse_attempts = Mathf.Clamp(inverse_attempts, 0.01f, 1);
        }

        ChangeMode();
    }
}

/*
 * Procedural audio generator. OnAudioFilterRead advances a phase at freq over a 48000 Hz rate and
 * fills every sample from Generate, which mixes two Perlin-modulated, warped cosines. Update draws
 * the same waveform as scene rays.
 */
using UnityEngine;

public class Sinus : MonoBehaviour {
    double sampling_frequency = 48000;

    public float p = 1;
	public float pp = 1;
	public float freq = 440;
    public float off0,off1;
    public float _ratio = 1.25f;

    public float[] gain;
    public float[] f;

	/// <summary>
	/// The phase step per audio frame, set by the audio callback. At 440 Hz it is 2π·440/48000,
	/// about 0.0576 radians.
	/// </summary>
	double increment;
    double phase;

	float lastData;

	void Update()
	{
		double drawPhase = 0;
		// Until the audio callback has run, increment is zero, so every ray samples phase zero.
		for (int i = 0; i < 10000; i++)
		{
			drawPhase += increment;
			Debug.DrawRay(Vector3.up * Generate(drawPhase) + Vector3.right * i /10000.0f,Vector3.up/5000.0f);
		}
	}

	double GeneratePik(double t)
	{
		// The Perlin term shifts t by 0 to 0.5 before the fractional part is taken. Then p/10
		// bends the cycle: the default p of 1 gives an exponent of 0.1.
		t += 0.5f * Mathf.PerlinNoise((float)t * pp,0);
		t -= (int)t;
		t = Mathf.Pow((float)t, p /10.0f);

		return System.Math.Cos(t * 2 * System.Math.PI);
	}

	float Generate(double _phase)
	{
        // gain needs at least one element and f at least two. The second term runs 1.25 times
        // faster, with a half-step offset.
        double data = 0.01f * gain[0] * GeneratePik(f[0] * _phase)* Mathf.PerlinNoise((float)_phase * f[1], 0) +
               0.01f * gain[0] * GeneratePik(1.25 * f[0] * _phase + 0.5f) * Mathf.PerlinNoise((float)_phase * 1.25f * f[1] + 0.5f, 0);
        return (float)data;
	}

    void OnAudioFilterRead(float[] data, int channels)
    {
        increment = freq * 2 * System.Math.PI / sampling_frequency;
        for (int i = 0; i < data.Length; i++)
        {
            // Channels are interleaved: the phase steps once per frame of samples.
            if (i % channels == 0) phase = phase + increment;

            data[i] = Generate(phase);
        }
    }
}

/*
 * Produces smoothly varying random values from time, sharing one lazily created FractalNoise
 * generator between both public methods. Each vector axis samples the noise at the same time
 * coordinate with a different second argument, so the three axes differ.
 */
using UnityEngine;

public class SmoothRandom
{
	static private FractalNoise s_Noise;
	
	static public Vector3 GetVector3 (float speed)
	{
		float x = Time.time * 0.01f * speed;
		return new Vector3 (Get().HybridMultifractal (x, 15.73f, 0.58f),  Get().HybridMultifractal (x, 63.94f, 0.58f),  Get().HybridMultifractal (x, 0.2f, 0.58f));
	}
	
	static public float Get (float speed)
	{
		float x = Time.time * .01f * speed;
		// The extra 0.01 factor makes this value change 100 times slower than GetVector3 for the
		// same speed.
		return Get().HybridMultifractal (x*.01f, 15.7f, 0.65f);
	}
	
	static private FractalNoise Get ()
	{
		// Create FractalNoise generator once
		if (s_Noise == null)
			s_Noise = new FractalNoise (1.27f, 2.04f, 8.36f);
		return s_Noise;
	}
}

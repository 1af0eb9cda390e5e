// Stand-in for the FractalNoise script: smooth value noise summed over octaves as a hybrid
// multifractal (Musgrave's construction).
using UnityEngine;

public class FractalNoise
{
	readonly float[] weights;
	readonly float lacunarity;

	public FractalNoise(float inH, float inLacunarity, float inOctaves)
	{
		lacunarity = inLacunarity;
		weights = new float[Mathf.FloorToInt(inOctaves) + 1];
		float frequency = 1;
		for (int i = 0; i < weights.Length; i++)
		{
			weights[i] = Mathf.Pow(frequency, -inH);
			frequency *= lacunarity;
		}
	}

	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (Noise(x, y) + offset) * weights[0];
		float weight = result;
		for (int i = 1; i < weights.Length; i++)
		{
			x *= lacunarity;
			y *= lacunarity;
			weight = Mathf.Min(weight, 1);
			float signal = (Noise(x, y) + offset) * weights[i];
			result += weight * signal;
			weight *= signal;
		}
		return result;
	}

	// Value noise in [-1, 1]: hashed lattice values, blended with a smooth step.
	static float Noise(float x, float y)
	{
		int ix = Mathf.FloorToInt(x), iy = Mathf.FloorToInt(y);
		float fx = Smooth(x - ix), fy = Smooth(y - iy);
		float a = Lattice(ix, iy) + (Lattice(ix + 1, iy) - Lattice(ix, iy)) * fx;
		float b = Lattice(ix, iy + 1) + (Lattice(ix + 1, iy + 1) - Lattice(ix, iy + 1)) * fx;
		return a + (b - a) * fy;
	}

	static float Smooth(float t) { return t * t * (3 - 2 * t); }

	static float Lattice(int x, int y)
	{
		unchecked
		{
			uint h = (uint)(x * 374761393 + y * 668265263);
			h = (h ^ (h >> 13)) * 1274126177;
			return (h ^ (h >> 16)) / (float)uint.MaxValue * 2 - 1;
		}
	}
}

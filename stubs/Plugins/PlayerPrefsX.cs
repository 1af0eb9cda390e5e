// Stand-in for the PlayerPrefsX script: int arrays and Vector3s stored through PlayerPrefs as
// comma-separated text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>An unsaved key gives an array of the given size filled with the default.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		return Numbers(key).Select(f => (int)f).ToArray();
	}

	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	/// <summary>An unsaved key gives Vector3.zero.</summary>
	public static Vector3 GetVector3(string key)
	{
		if (!PlayerPrefs.HasKey(key))
			return Vector3.zero;
		float[] v = Numbers(key);
		return new Vector3(v[0], v[1], v[2]);
	}

	public static void SetVector3(string key, Vector3 vector)
	{
		PlayerPrefs.SetString(key, string.Join(",", new[] { vector.x, vector.y, vector.z }.Select(f => f.ToString(CultureInfo.InvariantCulture))));
	}

	static float[] Numbers(string key)
	{
		string text = PlayerPrefs.GetString(key, "");
		return text.Length == 0 ? new float[0] : text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
	}
}

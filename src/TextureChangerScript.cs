/*
 * Assigns a random bgTexture to the material on Awake.
 */
using UnityEngine;

public class TextureChangerScript : MonoBehaviour {

	public Texture[] bgTexture;
	
	void Awake()
	{
		renderer.material.mainTexture = bgTexture[Random.Range(0, bgTexture.Length)];
	}
}

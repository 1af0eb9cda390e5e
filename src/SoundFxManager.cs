/*
 * Exposes scene AudioSources through a static instance set in Awake for other scripts to play.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {

	internal static SoundFxManager instance;

	public AudioSource buttonTapSound, screenTappedSound, gameOverSound, gameMusic, pointScored, batHitSound, outSound, ballMissSound, boundarySound;

	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}
	void Start () {
	
	}
}

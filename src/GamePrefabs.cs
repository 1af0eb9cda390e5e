/*
 * Awake publishes scene-assigned prefabs through a static instance so other scripts can spawn
 * pause, game-over, ball and effect objects.
 */
using UnityEngine;

public class GamePrefabs : MonoBehaviour {

	public static GamePrefabs instance;
	
	public GameObject pauseScreen;
	public GameObject gameOverPrefeb;
	public GameObject highScorePfx;
	public GameObject ballPrefab;
	public GameObject confettiPrefeb;
	
	void Awake()
	{
		instance = this;
	}
}

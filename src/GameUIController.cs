/*
 * Handles scene-level actions on the game screen: restart reloads the current level after 0.25 s,
 * main menu sets Game.resetCamPos and loads the Main Menu scene, and the show methods instantiate
 * the pause, game-finish and game-over popups. Start removes a P31CoroutineSurrogate object if one
 * exists.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour {

	internal static GameUIController instance;
	
	public GameObject gameFinishPopupPrefab;
	public GameObject gameOverPopupPrefab;
	public GameObject pauseScreenPopupPrefab;
	public GameObject wheelScreenPrefab;
	
	internal bool isGoingToMainMenu;
	float previousTimeScale=1.0f;

	void Awake () {
		instance=this;
	}

	void Start () {
		if(GameObject.Find("P31CoroutineSurrogate")!= null){
			Destroy(GameObject.Find("P31CoroutineSurrogate"));
		}
	}

	internal void ContinueButtonClicked()
	{
		// timeScale ends at 1 whatever previousTimeScale holds, because the last line sets it
		// again.
		Time.timeScale=previousTimeScale;
		FaderScript.instance.BringItBack();
		Time.timeScale=1.0f;
	}

	internal void RestartButtonClicked()
	{
		Invoke("RestartClicked",0.25f);
	}

	void RestartClicked()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	internal void MainMenuButtonClicked()
	{
		Game.resetCamPos=true;
		Application.LoadLevel("Main Menu");
	}

	void MainMenuClicked()
	{
		Application.LoadLevel("Main Menu");
	}

	internal void PauseButtonClicked()
	{
		// The pause popup opens only before or during play, never after game over.
		if(Game.gameState == Game.GameState.Playing || Game.gameState == Game.GameState.Start)
		{
			Instantiate(pauseScreenPopupPrefab,Vector3.zero,Quaternion.identity);
		}
	}

	internal void ShowGameFinishedPopup()
	{
		Instantiate(gameFinishPopupPrefab , Vector3.zero , Quaternion.identity);
	}

	internal void ShowGameOverPopup()
	{
		Instantiate(gameOverPopupPrefab , Vector3.zero , Quaternion.identity);
	}
}

/*
 * Holds the running innings figures as strings that GamePlayGUI and the game-over popup parse and
 * display, and moves Game.gameState from Start to Playing to GameOver. GameIsOver submits and
 * saves the high score before changing the state, then opens the game-over screen 0.4 s later.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	internal static GameManager instance;
	
	internal string currentScore="0";
	internal string fours;
	internal string sixs;
	internal string ballPlayed;
	internal string ballDivider;
	internal string ballremainder;
	internal string playerStrikeRate;
	internal string previousBest="0";

	public static int initialBestScore;

	public float maxBallX=8.5f;
	public float minBallX=8.5f;
	public float maxBallY=-1.5f;
	public float minBallY=-2.0f;

	internal int noOfFifity=1;

	internal bool playBatWaveAnim;

	void Awake(){
		fours="0";
		sixs="0";
		ballPlayed="0";
		playerStrikeRate="0";

		ballDivider="0";
		ballremainder="0";
		instance=this;
	}

	void Start () {
		initialBestScore=Game.highScore;
		// A country's best run total is kept in the x component of its countryStats vector.
		previousBest=((int)Game.countryStats[Game.SelectedCountryIndex].x).ToString();
		Game.gameState = Game.GameState.Start;
		// First raise after 4 s, then every 30 s.
		InvokeRepeating("IncreaseBallSpeed",4.0f,30.0f);
	}

	internal void StartGame()
	{
		if(Game.gameState == Game.GameState.Start)
		{
			Game.gameState = Game.GameState.Playing;
			GamePlayGUI.instance.OnGameStart();
		}
	}

	void IncreaseBallSpeed(){
		// From 8.5 the steps go 9.0, 9.5, 10.0 and 10.5; the next call sees 10.5, clamps it to
		// 10.2 and stops the repeat.
		if(maxBallX < 10.2){
			maxBallX += 0.5f;
		}else{
			maxBallX=10.2f;
			CancelInvoke("IncreaseBallSpeed");
		}
	}

	internal void GameIsOver()
	{
		GamePlayGUI.instance.pauseButton.SetActive(false);
		GooglePlayScript.SubmitScore(Game.highScore);
		Game.SaveGameSettings();
		Game.gameState = Game.GameState.GameOver;
		GamePlayGUI.instance.Invoke("ShowGameOverScreen" , 0.4f);
	}
}

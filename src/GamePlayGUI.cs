/*
 * Runs the in-game HUD and the bowling loop. Start paints the score, over, best and strike rate,
 * and 1.75 s later OnGameStart1 sets startGame and begins bowling a ball every 3.5 s. Each ball
 * turns the score colliders off, spawns the ball prefab and is counted a second later. The text
 * helpers turn the GameManager strings into the over, strike-rate and 4s/6s readouts.
 * UpdatePlayerBestScore raises the flag that GameEffect reads.
 */
using UnityEngine;

public class GamePlayGUI : MonoBehaviour {

	internal static GamePlayGUI instance;

	public GameObject pauseButton;
	public GameObject gameOverPopupPrefab;

	public UIPanel gameOverFaderPanel;

	public PackedSprite playerImage;
	public TextMesh scoreText;
	public GameObject PlayerFbx;
	public TextMesh bestScoretxt;

	public TextMesh noOfFourText;
	public TextMesh noOfSixText;
	public TextMesh playerStrikeRate;
	public TextMesh noOfOverPlayed;

	public GameObject[] ScoreCollider;

	internal bool hit;
	bool bestScoreBool;

	internal bool showBestScoreEffect;

	public UIButton platButton;

	internal static bool startGame;

	public GameObject tapToPlayGo;

	public TextMesh playerName;

	void Awake () {
		instance=this;
	
	}

	void Start () {
		UpdateGui();

		// startGame is static and stays true across a scene reload, so after a restart bowling
		// starts here at once instead of waiting for OnGameStart1.
		if(startGame){
			InvokeRepeating("BowlingButtonClicked",2.0f,3.5f);
			tapToPlayGo.SetActive(false);
		}
		DisableScoreCollider(false);

		bestScoretxt.text="Best "+Game.countryStats[Game.SelectedCountryIndex].x.ToString();

		SetPlayButtonState(UIButton.CONTROL_STATE.NORMAL);

		Invoke("OnGameStart",1.0f);
		bestScoreBool=false;
		Invoke("OnGameStart1",1.75f);
	}

	void Update () {
	
	}

	internal void setPlayerName(){
		// Random.Range with int bounds excludes the upper bound, so every index can be drawn; an
		// empty array would throw.
		playerName.text=AllBatsmanNameScript.instance.selectedPlayerNames[Random.Range(0,AllBatsmanNameScript.instance.selectedPlayerNames.Length)];
	}

	internal void UpdateGui()
	{
		scoreText.text = "Runs  " + GameManager.instance.currentScore;
		UpdateOverPlayed();
		UpdatePlayerBestScore();
		UpdateStrikRate();
	}

	internal void OnGameStart1()
	{
		if(!startGame){
			startGame=true;
			InvokeRepeating("BowlingButtonClicked",2.0f,3.5f);
			tapToPlayGo.SetActive(false);
		}
	}

	internal void OnGameStart()
	{
	}

	void HitButtonClicked()
	{
		// Each swing clears hit, so more taps do nothing until hit is set true again.
		if(hit == false)
			return;
		
		if(!PlayerFbx.animation.IsPlaying("Hit"))
		{
			PlayerFbx.animation.Play("Hit");
			hit = false;
			
		}
	}

	/// <summary>
	/// Reads the best from countryStats x; when the score passes it, the method writes
	/// Game.BestScore and saves. bestScoreBool lets the effect flag rise only once per scene, and
	/// the return value reports whether a new best has been reached.
	/// </summary>
	internal bool UpdatePlayerBestScore(){
		int score=int.Parse(GameManager.instance.currentScore);
		int bestScore=(int)Game.countryStats[Game.SelectedCountryIndex].x;

		if(score > bestScore)
		{
			bestScore=score;
			Game.BestScore=bestScore.ToString();
			Game.SaveGameSettings();
			if(!bestScoreBool && bestScore != 0){
				bestScoreBool=true;
				showBestScoreEffect=true;
			}
		}
		return bestScoreBool;
	}

	void GamePauseButtonClicked()
	{
		// Scaled time stays stopped until something sets timeScale back, as
		// GameUIController.ContinueButtonClicked does.
		Time.timeScale = 0f;
		Instantiate(GamePrefabs.instance.pauseScreen, Vector3.zero, Quaternion.identity);

	}

	void BowlingButtonClicked()
	{
		if(Game.gameState == Game.GameState.GameOver)
			return;
		// Passing false turns every score collider off for the new delivery.
		DisableScoreCollider(false);

		Instantiate(GamePrefabs.instance.ballPrefab,Vector3.zero,Quaternion.identity);
		Invoke("UpdateBall",1.0f);

	}

	internal void UpdateBall(){
		// Example: the 13th ball gives 13/6 = 2 and 13%6 = 1, which UpdateOverPlayed shows as Over
		// 2.1.
		int ballCount=int.Parse(GameManager.instance.ballPlayed);
		ballCount=ballCount+1;

		GameManager.instance.ballPlayed=ballCount.ToString();
		int ballDivider=ballCount/6;
		int ballremainder=ballCount%6;
		GameManager.instance.ballDivider=ballDivider.ToString();
		GameManager.instance.ballremainder=ballremainder.ToString();
	}

	internal void ShowGameOverEffect()
	{
		gameOverFaderPanel.renderer.enabled=true;
		gameOverFaderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}

	internal void ShowGameOverScreen()
	{
		pauseButton.SetActive(false);
		Instantiate(gameOverPopupPrefab , Vector3.zero , Quaternion.identity);
	}

	internal void DisableScoreCollider(bool status){
		for(int i=0;i<ScoreCollider.Length;i++){
			ScoreCollider[i].collider.enabled=status;
		}
	}

	 internal void  SetPlayButtonState(UIButton.CONTROL_STATE buttonSate){
		platButton.SetControlState(buttonSate);
	}

	/// <summary>
	/// Passes the app's pause and resume on to the ad binding.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		QuasaVia.QuasaViaBinding.Pause(pauseStatus);
	}

	internal void UpdateFor()
	{
		// Shows the fours count in place of the strike rate for 2 s, after which ShowStrikeRate
		// swaps back.
		playerStrikeRate.gameObject.SetActive(false);
		noOfFourText.gameObject.SetActive(true);
		noOfFourText.text="4s "+GameManager.instance.fours;
		Invoke("ShowStrikeRate",2.0f);

	}

	internal void UpdateSix()
	{
		playerStrikeRate.gameObject.SetActive(false);
		noOfSixText.gameObject.SetActive(true);
		noOfSixText.text="6s "+GameManager.instance.sixs;
		Invoke("ShowStrikeRate",2.0f);

	}

	internal void UpdateStrikRate(){
		// With no balls played the text is left as it is. Otherwise, for example, 23 runs off 13
		// balls gives 176.9, rounded to 177.
		float currentScore=float.Parse(GameManager.instance.currentScore);
		int noOfBallInHand=int.Parse(GameManager.instance.ballPlayed);
		if(noOfBallInHand == 0){
			return;
		}
		float strikeRate=(currentScore/noOfBallInHand)*100;
		strikeRate=Mathf.Round(strikeRate);
		GameManager.instance.playerStrikeRate=strikeRate.ToString();
		playerStrikeRate.text="S/R "+strikeRate.ToString();
	}

	internal void UpdateOverPlayed(){
		noOfOverPlayed.text="Over "+GameManager.instance.ballDivider+"."+GameManager.instance.ballremainder;
	}

	internal void ShowStrikeRate()
	{
		noOfFourText.gameObject.SetActive(false);
		noOfSixText.gameObject.SetActive(false);
		playerStrikeRate.gameObject.SetActive(true);
		UpdateStrikRate();
	}
}

/*
 * Fills in the game-over popup when it is created: posts the score and shows an ad, updates and
 * saves the country's stats, moves itself to a fixed position, copies the figures from GameManager
 * into its text meshes and disables the gameplay play button. The other methods are button
 * handlers that pass on to GameUIController, the share script or the tournament screen.
 */
using UnityEngine;

public class GameOverPopupScript : MonoBehaviour {

	public static GameOverPopupScript instance;
	
	public TextMesh currentScoretxt;
	public TextMesh bestScoretxt;

	public TextMesh runs;
	public TextMesh fours;
	public TextMesh sixs;
	public TextMesh balls;
	public TextMesh sr;

	void Awake(){
		instance=this;
	}

	void Start () {
		Appprix.PostScore(GameManager.instance.currentScore,AppprixManager.instance.appSecretKey);
		QuasaVia.QuasaViaBinding.ShowAd();
		// Runs before the best label is written, so a score that beats the old best already shows
		// as the new best below.
		SaveCountryStat();
		transform.position=new Vector3(20,0,3);
		// The Best label a few lines down replaces this text.
		bestScoretxt.text=GameManager.instance.previousBest;
		runs.text=GameManager.instance.currentScore;
		fours.text=GameManager.instance.fours;
		sixs.text=GameManager.instance.sixs;
		balls.text=GameManager.instance.ballPlayed;
		sr.text=GameManager.instance.playerStrikeRate;
		// A best of 0 or 1 gets the singular "Run".
		if(Game.countryStats[Game.SelectedCountryIndex].x <= 1.0f){
			bestScoretxt.text="Best : "+Game.countryStats[Game.SelectedCountryIndex].x.ToString()+"  Run ";
		}else {
			bestScoretxt.text="Best : "+Game.countryStats[Game.SelectedCountryIndex].x.ToString()+"  Runs ";
		}
		GamePlayGUI.instance.SetPlayButtonState(UIButton.CONTROL_STATE.DISABLED);
	}

	void LeaderBoardButtonClicked()
	{
	}

	void MainMenuButtonClicked()
	{
		GameUIController.instance.MainMenuButtonClicked();
	}

	void ShareButtonClicked()
	{
		NativeSocialScript.instance.Share(Variables.appStoreLink , "Super Cricket");
	}
	
	void WinPrizeButtonClicked()
	{
		Appprix.ShowTournamentScreen();
	}

	void RestartButtonClicked()
	{
			GameUIController.instance.RestartButtonClicked();
	}

	/// <summary>
	/// The stored best in x is raised when the current score passes it. A score of 100 or more
	/// counts in y and one from 50 to 99 in z, never both: 75 adds one to z only. The result is
	/// then saved.
	/// </summary>
	void SaveCountryStat(){
		if(int.Parse(GameManager.instance.currentScore) > Game.countryStats[Game.SelectedCountryIndex].x){
			Game.countryStats[Game.SelectedCountryIndex].x=int.Parse(GameManager.instance.currentScore);
		}
		if(int.Parse(GameManager.instance.currentScore) >= 100){
			Game.countryStats[Game.SelectedCountryIndex].y++;
		}else if(int.Parse(GameManager.instance.currentScore) >= 50){
			Game.countryStats[Game.SelectedCountryIndex].z++;
		}
		Game.SaveGameSettings();
	}
}

/*
 * Drives the main menu. Awake publishes the instance, moves the GUI camera to x 20 when
 * Game.resetCamPos asks for it, and clears GamePlayGUI.startGame. Start shows the best score and
 * begins a looping shine effect. The button handlers reset data, load scenes or open the share,
 * rate, leaderboard and prize screens.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
	
	public enum CameraPosition
	{
		None,
		MainScreen,
		LevelScreen,
		FriendsScreen,
		ShopScreenCoin
	}
	
	public static UIController instance = null;
	
	public PackedSprite ShinePfx;
	public ParticleEmitter startPfx;
	public Transform resetContainer;
	public TextMesh bestScoreText;
	
	public static CameraPosition mainMenuCameraPosition;
	
	private void Awake() 
	{
		instance = this;
		
		if( Game.resetCamPos )
		{
			// Clearing the flag means only the next menu load moves the camera.
			Game.resetCamPos = false;
			GameObject.Find("GUI Camera").transform.position = new Vector3(20,0,10);
		}
		GamePlayGUI.startGame = false;
	}
	
	private void Start ()
	{
		bestScoreText.text = "Best: " + Game.BestScore;
		
		StartPfxAnimation();
	}
	
	internal void PlayButtonClicked()
	{
		// Input is blocked so no further taps register while the level loads.
		UIManager.instance.blockInput = true;
		
		Application.LoadLevel("Game Play");
	}
	
	void _PlayButtonClicked()
	{
		MainMenuCameraMovement.instance.MoveCameraTo("Country Selection Screen");
	}
	
	void SettingsButtonClicked()
	{
	}
	
	void ResetButtonClicked()
	{
		Game.Reset();
		
		// Reloads the menu so its scripts start over from the reset values.
		Application.LoadLevel( Application.loadedLevel );
	}
	
	void WinPrizeButtonClicked()
	{
		Appprix.ShowTournamentScreen();
	}
	
	
	void ShareButtonClicked()
	{
		NativeSocialScript.instance.Share(Variables.appStoreLink,"Super Cricket");
	}
	
	void LeaderboardButtonClicked()
	{
		GooglePlayScript.ShowLeaderBoard();
	}
	
	void RateButtonClicked()
	{
		Application.OpenURL(Variables.appStoreLink);
	}
	
	
	/// <summary>
	/// This method, StartStartEmit and StopEmitStar form a loop through Invoke. The shine plays,
	/// stars emit 0.4 s later for 0.3 s, and 0.5 s after that the loop restarts, so each cycle
	/// takes 1.2 s.
	/// </summary>
	void StartPfxAnimation()
	{
		ShinePfx.PlayAnim(0);
		
		Invoke("StartStartEmit",0.4f);
	}
	
	void StartStartEmit()
	{
		startPfx.emit = true;
		
		Invoke("StopEmitStar",0.3f);
	}
	
	void StopEmitStar()
	{
		startPfx.emit = false;
		
		Invoke("StartPfxAnimation",0.5f);
	}

}

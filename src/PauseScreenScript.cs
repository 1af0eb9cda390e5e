/*
 * Runs the pause overlay. It sets button sounds and states from the audio settings and freezes
 * time when the game pauses. Every handler that leaves the pause first sets timeScale back to 1.
 */
using UnityEngine;

public class PauseScreenScript : MonoBehaviour
{
	
	public UIStateToggleBtn soundButton;
	public UIStateToggleBtn musicButton;
	
	// Use this for initialization
	void Start () 
	{
		transform.position = new Vector3(20,0,3);
		SetAudioButtons();
	}
	
	
	void SetAudioButtons()
	{
		soundButton.soundToPlay = SoundFxManager.instance.buttonTapSound;
		musicButton.soundToPlay = SoundFxManager.instance.buttonTapSound;
		
		// Frame 1 is played for a status of 0. Any other status leaves the default frame.
		if(AudioSettings.soundStatus == 0)
			soundButton.PlayAnim(1);
			
		if(AudioSettings.musicStatus == 0)
			musicButton.PlayAnim(1);
	}
	
	
	
	void PauseGame()
	{
		// Freezes scaled time until a resume, restart, main-menu or shop click sets it back to 1.
		Time.timeScale = 0;
	}
	
	void ResumeButtonClicked()
	{
		Time.timeScale = 1f;
		
		// Destroying the overlay dismisses the pause. Play continues only because timeScale was
		// reset first.
		Destroy(gameObject);
	}
	
	void RestartButtonClicked()
	{
		Time.timeScale = 1f;
		// timeScale is not reset by a scene load, which is why it is set to 1 before reloading.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void MainMenuButtonClicked()
	{
		Time.timeScale = 1f;
		GameUIController.instance.MainMenuButtonClicked();
	}
	
	void MoreGamesButtonClicked()
	{
		
	}
	
	void FreeAppButtonClicked()
	{
		
	}
	
	void ShopButtonClicked()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("Store");
	}
	
	void LeaderBoardButtonClicked()
	{
		Debug.Log("Shoe LeaderBoard");
	}
}

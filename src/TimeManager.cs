using UnityEngine;

/// <summary>
/// Time gauge out of 30. It starts half full at 15, and the round ends when it reaches 0.
/// </summary>
public class TimeManager : MonoBehaviour {

	public static	TimeManager instance;
	
	float maxTime = 30;
	float currentTime;

	public UISlider slider;

	public GameObject whiteImage;

	
	void Awake () {
		instance=this;
	}

	void Start () {
		whiteImage.SetActive(false);
		currentTime=(int)(maxTime*0.5f);
		// Set after a short delay, not right away.
		Invoke("SetSlider",0.1f);
	}

	void SetSlider(){
		slider.Value=currentTime/maxTime;
	}

	internal void StartUpdatingTime()
	{
		// Takes 0.1 s off the gauge every 0.1 s, but only while Playing. GameIsOver is called once,
		// because the repeat is cancelled first.
		InvokeRepeating("UpdateTime",0.5f,0.1f);
	}
	
	 void UpdateTime()
	{
		if(Game.gameState != Game.GameState.Playing)
			return;

		currentTime -= 0.1f;
		slider.Value = currentTime/maxTime;

		if(currentTime <= 0)
		{
			CancelInvoke("UpdateTime");
			GameManager.instance.GameIsOver();
		}
	}

	/// <summary>
	/// Adds 0.9 s, capped at maxTime, with a 0.1 s white flash.
	/// </summary>
	internal void OnRightJump()
	{
		currentTime += 0.9f;
		currentTime = Mathf.Min(currentTime , maxTime);
		whiteImage.SetActive(true);
		Invoke("HideWhiteImage", 0.1f);
	}

	void HideWhiteImage(){
		whiteImage.SetActive(false);
	}
}

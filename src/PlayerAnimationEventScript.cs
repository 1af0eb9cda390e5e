/*
 * Handles the batsman's animation callbacks. Most methods are private and are reached by name or
 * through Invoke. They open and close the hit window, swap the player texture from the selected
 * country's set, and return to Idle. Awake picks the texture set from Game.selectedCountry. After
 * the bat wave, AfterBatWaveIdleAnim plays Idle and restarts GamePlayGUI's repeated bowling.
 */
using UnityEngine;

public class PlayerAnimationEventScript : MonoBehaviour {

	public static PlayerAnimationEventScript instance;

	public Texture[] AustraliaPlayerTexture;
	public Texture[] BanglaDeshPlayerTexture;
	public Texture[] EnglandPlayerTexture;
	public Texture[] IndiaPlayerTexture;
	public Texture[] NewZealandPlayerTexture;
	public Texture[] PakistanPlayerTexture;
	public Texture[] SouthAfricaPlayerTexture;
	public Texture[] SriLankaPlayerTexture;
	public Texture[] WestIndiesPlayerTexture;
	public Texture[] batWaveTexture;

	public Texture[] selectedPlayerTexture;

	internal bool enableHit;

	public GameObject playerRendere;

	void Awake () {
		instance=this;
		applyPlayerTexture();
	}

	void Update () {
		
	}

	void EnableHiting()
	{
		enableHit = true;
	}
	
	void DisableHiting()
	{
		enableHit = false;
		InvokeIdleAnimation();
	}

	void InvokeIdleAnimation()
	{
		Invoke("PlayIdleAnimation",1.0f);
	}

	void PlayIdleAnimation()
	{
		// Idle is skipped after game over or while BatWave is still playing, so the celebration is
		// not cut short.
		if(Game.gameState == Game.GameState.GameOver || animation.IsPlaying("BatWave"))
			return;

		animation.Play("Idle");
	}

	internal void PlayBatWaveAnimation()
	{
		animation.Play("BatWave");
	}
	
	void AfterBatWaveIdleAnim()
	{
		animation.Play("Idle");
		// Bowling resumes 1.3 s later, then every 3.5 s.
		GamePlayGUI.instance.InvokeRepeating("BowlingButtonClicked",1.3f,3.5f);
	
	}

	void StopConfettiEmision(){
		GameEffect.instance.StopConfettiEmision();
	}


	void IdleAnimTexture()
	{
		// Each set is used as 0 idle, 1 first hit frame and 2 second hit frame, so it needs at
		// least three textures.
		playerRendere.renderer.material.mainTexture=selectedPlayerTexture[0];

	}

	void FirstHitexture()
	{
		playerRendere.renderer.material.mainTexture=selectedPlayerTexture[1];
	}

	void SecHitexture()
	{
		playerRendere.renderer.material.mainTexture=selectedPlayerTexture[2];
	}

	void setBatWaveTexture()
	{
		// batWaveTexture is indexed by country index, not taken from the selected set.
		playerRendere.renderer.material.mainTexture=batWaveTexture[Game.SelectedCountryIndex];
	}

	void applyPlayerTexture(){
		// These are separate ifs on one value, so at most one matches; with no match, the
		// inspector value of selectedPlayerTexture stays.
		if(Game.selectedCountry == Game.SelectCountry.Australia){
			selectedPlayerTexture=AustraliaPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.BanglaDesh){
			selectedPlayerTexture=BanglaDeshPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.England){
			selectedPlayerTexture=EnglandPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.India){
			selectedPlayerTexture=IndiaPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.NewZealand){
			selectedPlayerTexture=NewZealandPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.Pakistan){
			selectedPlayerTexture=PakistanPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.SouthAfrica){
			selectedPlayerTexture=SouthAfricaPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.SriLanka){
			selectedPlayerTexture=SriLankaPlayerTexture;
		}if(Game.selectedCountry == Game.SelectCountry.WestIndies){
			selectedPlayerTexture=WestIndiesPlayerTexture;
		}
	}
}

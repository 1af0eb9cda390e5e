/*
 * Plays score feedback on the field: ScoreHitEffect punches the graphic for 1, 2, 3, 4 or 6 runs
 * and writes the number on the board. Then it either blinks that number or, when GamePlayGUI has
 * flagged a new best, clears the board and spawns the high-score prefab instead. It also runs the
 * two stump animations and switches the confetti emitter on and off.
 */
using UnityEngine;
using System.Collections;

public class GameEffect : MonoBehaviour {

	public static GameEffect instance;

	public GameObject[] scoreGfxs;
	public GameObject[] stumps;
	public TextMesh scoreBoardtxt;

	public ParticleEmitter confettyPfx;

	float time = 0.7f;

	Vector3 punchScaleSize = new Vector3(0.7f, 0.7f, 0.7f);

	void Awake () {
		instance=this;
	}

	internal void ScoreHitEffect(int Score)
	{
		// Any other score, such as 0 or 5, skips the punch and leaves the board text unchanged,
		// but still reaches the blink or best-score branch below.
		switch(Score)
		{
		case 1:
			iTween.PunchScale(scoreGfxs[0],punchScaleSize,time);
			scoreBoardtxt.text = "1";
			break;
		case 2:
			iTween.PunchScale(scoreGfxs[1],punchScaleSize,time);
			scoreBoardtxt.text = "2";
			break;
		case 3:
			iTween.PunchScale(scoreGfxs[2],punchScaleSize,time);
			scoreBoardtxt.text = "3";
			break;
		case 4:
			iTween.PunchScale(scoreGfxs[3],punchScaleSize,time);
			scoreBoardtxt.text = "4";
			break;
		case 6:
			iTween.PunchScale(scoreGfxs[4],punchScaleSize,time);
			scoreBoardtxt.text = "6";
			break;
		}
		if(!GamePlayGUI.instance.showBestScoreEffect){
			StartCoroutine(ShowScoreeffect());
		}else{
			scoreBoardtxt.text=string.Empty;
			Instantiate(GamePrefabs.instance.highScorePfx,new Vector3(-2.05f,1.8f,0.0f),Quaternion.identity);
			// Cleared here so the next hit goes back to the plain blink.
			GamePlayGUI.instance.showBestScoreEffect=false;
		}
	}

	internal void PlayStumpAnimation(){
		
		stumps[0].animation.Play("StumpsAnimation");
		stumps[1].animation.Play("StumpsAnimationSec");
	}

	/// <summary>
	/// Blinks the board twice, 0.2 s off and 0.2 s on, holds the number one more second and then
	/// empties it: about 1.8 s in all.
	/// </summary>
	IEnumerator ShowScoreeffect()
	{
		for(int i=0; i<2; i++)
		{

			scoreBoardtxt.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.2f);
			scoreBoardtxt.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);
		}
		
		scoreBoardtxt.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		scoreBoardtxt.text=string.Empty;
	}
	

	internal void StartConfettiEmision(){
		confettyPfx.emit=true;
	}

	internal void StopConfettiEmision(){
		confettyPfx.emit=false;
	}

}

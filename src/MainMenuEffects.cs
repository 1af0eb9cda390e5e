/*
 * Plays the main menu intro. The buttons start below their placed positions and spring back, while
 * the boy and bird scale up and drift and the title slides in from above. Part way through, the
 * bird's tween stops and its random movement script takes over. The button sequence runs as a
 * coroutine with two sound cues.
 */
using UnityEngine;
using System.Collections;

public class MainMenuEffects : MonoBehaviour {
	
	public GameObject playButton,storeButton;
	public GameObject boy,bird,title;
	public AudioSource whopSound;
	
	Vector3 playButtonInitialPos;
	Vector3 storeButtonInitialPos;
	
	public SmoothRandomPosition birdRandomPosScript,boyRandomPosScript;
	
	public float gap = .5f,delay = 1,animationDuration = 15;
	
	void Start()
	{
		// The positions are saved before the offset so the coroutine can return the buttons to
		// where they were placed.
		playButtonInitialPos = playButton.transform.position;
		playButton.transform.position -= new Vector3(0,3,0);
		
		storeButtonInitialPos = storeButton.transform.position;
		storeButton.transform.position -= new Vector3(0,2,0);
		
		// iTween.Defaults is global, so this ease type applies to every tween created after it.
		iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
		
		iTween.ScaleTo(boy,boy.transform.localScale*2.5f,animationDuration);
		
		iTween.ScaleTo(bird,bird.transform.localScale*3.5f,animationDuration);
		iTween.MoveBy(bird,new Vector3(2.7f,1,0),animationDuration);
		iTween.MoveBy(boy,new Vector3(0.5f,-0.0f,0),animationDuration);
		iTween.MoveFrom(title,new Vector3(0,5,0),animationDuration*.4f);
		
		
		
		
		// Runs at 30% of animationDuration, which is 4.5 seconds with the default of 15.
		Invoke("ActivateRandomMovementScript",animationDuration*.3f);
		
		StartCoroutine(PlayButtonAnimation());
	}
	
	void ActivateRandomMovementScript()
	{
		iTween.Stop(bird);
		birdRandomPosScript.enabled = true;
	}
	
	IEnumerator PlayButtonAnimation()
	{
		yield return new WaitForSeconds(0.5f);
		// Spring easing applies only to the two moves. The default goes back to easeOutExpo before
		// the spin.
		iTween.Defaults.easeType = iTween.EaseType.spring;
		iTween.MoveTo(playButton,playButtonInitialPos,1);
		iTween.MoveTo(storeButton,storeButtonInitialPos,1);
		
		iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
		
		// 1440 degrees is four full turns over one second.
		iTween.RotateAdd(playButton,new Vector3(0,0,1440),1);
		
		yield return new WaitForSeconds(0.2f);
		whopSound.Play();
		
		yield return new WaitForSeconds(0.2f);
		
		whopSound.Play();
	}
}

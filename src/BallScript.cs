/*
 * Drives one delivered ball. It starts at a fixed spot with a random or set velocity and destroys
 * itself three seconds later. While the batsman's hit window is open, each frame it measures its
 * distance to the BatPoints objects and, within 0.5, sends the ball back and plays the bat sound.
 * Entering a trigger handles the stump (game over), a miss sound and the scoring zones. Zones add
 * runs to the string counters in GameManager, refresh the GUI and can start the fifty celebration.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {

	
	public Vector2 velocity;
	public bool random;
	bool hitWithBat = false;
	Vector2 vel;
	
	GameObject[] batPoints;
	
	Transform myTransform;
	
	Vector2 hitDirection;
	
	/// <summary>
	/// Becomes nonzero once a scoring zone is hit, which makes later triggers return early, so a
	/// ball scores at most once.
	/// </summary>
	int score = 0;
	
	/// <summary>
	/// Set after the first deflection so a ball is hit at most once.
	/// </summary>
	bool check = false;
	
	Vector3 tempPos = Vector3.one;
	
	float minDistance = 5;
	// Use this for initialization
	void Start () 
	{
		transform.position = new Vector3(-6,1,0);
		
		if(random)
		{
			rigidbody.velocity = new Vector2(Random.Range(GameManager.instance.minBallX, GameManager.instance.maxBallX), Random.Range(GameManager.instance.minBallY, GameManager.instance.maxBallY));
		}	
		else
		{
			rigidbody.velocity = velocity;
		}
				
		Destroy(gameObject, 3);
		
		
		tempPos.z = 0;
				
		batPoints = GameObject.FindGameObjectsWithTag("BatPoints");
		
		myTransform = transform;
		
		GamePlayGUI.instance.hit = true;
		
		
		minDistance = 5;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerAnimationEventScript.instance.enableHit)
		{
			if(!check)
			{
				// minDistance persists between frames and FindMinimumDistance only lowers it, so
				// this is the closest approach seen so far, starting from 5.
				minDistance = FindMinimumDistance();
			
		
			
			
				if(minDistance >= 0 && minDistance <= 0.5f && !check)
				{
					// Only a ball left of x 2.8 is sent back.
					if(myTransform.position.x < 2.8f)
					{
						hitDirection.x = Random.Range(-1, -2);
						hitDirection.y = Random.Range(0.2f, 1.1f);
						
						rigidbody.velocity = hitDirection * Random.Range(9, 11);
						check = true;			
						
						SoundFxManager.instance.batHitSound.Play();
						
						GamePlayGUI.instance.DisableScoreCollider(true);
						
						
					}
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(score > 0 || other.gameObject.CompareTag("MyPlayer"))
			return;
		
		if(other.gameObject.CompareTag("Stump"))
		{
			other.collider.enabled = false;
			
			GameEffect.instance.PlayStumpAnimation();
			
			
			if(GameOverPopupScript.instance)
				return;
			Game.gameState = Game.GameState.GameOver;
			SoundFxManager.instance.outSound.Play();
			Invoke("GameOverScreen", 1);
			
		}
		
		if(other.gameObject.CompareTag("BallMiss"))
		{
			SoundFxManager.instance.ballMissSound.Play();
		}
		
		if(other.gameObject.CompareTag("One"))
			score = 1;
		else if(other.gameObject.CompareTag("Two"))
			score = 2;
		else if(other.gameObject.CompareTag("Three"))
			score = 3;
		else if(other.gameObject.CompareTag("Four"))
		{
			score = 4;
			SoundFxManager.instance.boundarySound.Play();
			
			
			int temp = int.Parse(GameManager.instance.fours);
			
			temp++;
			
			GameManager.instance.fours = temp.ToString();
		
			GamePlayGUI.instance.UpdateFor();
			
		}
		else if(other.gameObject.CompareTag("Six"))
		{
			score = 6;
			SoundFxManager.instance.boundarySound.Play();
			
			int temp = int.Parse(GameManager.instance.sixs);
			
			temp++;
			
			GameManager.instance.sixs = temp.ToString();
			
			GamePlayGUI.instance.UpdateSix();
			
			
		}
		
		// Scores are kept as strings, so each update parses, adds and writes back. A stump hit
		// with no popup open falls through to here and adds 0.
		int temp1 = int.Parse(GameManager.instance.currentScore);
		
		temp1 += score;
		
		GameManager.instance.currentScore = temp1.ToString();
		
		
		GamePlayGUI.instance.UpdateGui();
		
		GameEffect.instance.ScoreHitEffect(score);
		
		
		// Milestone test: with noOfFifity at 1, a total from 50 to 99 gives 1 (for example 53 / 50
		// = 1). noOfFifity then becomes 2, so the next trigger needs 100 to 149.
		if( (temp1 / (50 * GameManager.instance.noOfFifity)) ==  1)
		{
			PlayerAnimationEventScript.instance.PlayBatWaveAnimation();
			
			GameManager.instance.noOfFifity++;
			
			GamePlayGUI.instance.CancelInvoke("BowlingButtonClicked");
			
			GameEffect.instance.StartConfettiEmision();
		}
		
	}
	
	float FindMinimumDistance()
	{
		float temp = 0;
		
		for(int i = 0 ; i< batPoints.Length; i++)
		{
			temp = Vector3.Distance(myTransform.position, batPoints[i].transform.position);
			
			if(temp < minDistance)
			{
				minDistance = temp;
			}
		}	
		return minDistance;
	}
	
	void GameOverScreen()
	{
		Instantiate(GamePrefabs.instance.gameOverPrefeb, Vector3.zero, Quaternion.identity);  
	}
	
}

/*
 * While the game is Playing, moves the player object up at verticleSpeed and eases its x toward a
 * target set by the touch handlers. A left touch aims 2.5 units to the right and turns the object
 * to 180°, and a right touch aims 2.5 units left at 0°.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public static PlayerMovement instance;

	public PackedSprite playerImage;
	Transform myTransform;
	float targetxPos;
	float currentXPos;
	float targetAngle;
	float currentAngle;
	public float verticleSpeed=2.0f;
	public float horizontalSpeed=2.0f;

	void Awake () {

	}

	void Start () {
		// instance is set in Start, so it is null before then.
		instance=this;
		myTransform=transform;
	}

	void Update () {
		if(Game.gameState != Game.GameState.Playing)
			return;
		
		myTransform.position += new Vector3(0,verticleSpeed*Time.deltaTime,0);

		// The lerp closes horizontalSpeed × deltaTime of the gap each frame: at 2 and 60 fps,
		// about 3.3% per frame.
		currentXPos=Mathf.Lerp(currentXPos,targetxPos,  horizontalSpeed * Time.deltaTime);
		
		Vector3 currentPos=new Vector3(currentXPos,myTransform.position.y,0);
		myTransform.position=currentPos;



	}

	internal void StartMovement(){
	}

	internal void OnLeftTouched(float x){
		// The target is relative to the current position, so quick repeated touches step it on by
		// 2.5 each.
		targetxPos=myTransform.position.x + 2.5f;

		myTransform.localEulerAngles = new Vector3(0, 180, 0);


	}

	
	internal void OnRightTouched(float x){

		targetxPos=myTransform.position.x - 2.5f;

		myTransform.localEulerAngles = new Vector3(0, 0, 0);

	}

	void FallPlayer(string direction){

	}
}

/*
 * Exposes the player object's fields through a static instance that is set in Start.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public PackedSprite playerImage;
	public static PlayerScript instance;

	internal bool HitAnimEnd;

	public GameObject playerFbx;

	GameObject batGo;
	void Start () {
		instance=this;
	}

}

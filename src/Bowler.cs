/*
 * Keeps a static reference to this Bowler, set in Awake.
 */
using UnityEngine;

public class Bowler : MonoBehaviour {
	
	public static Bowler instance;
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	internal void ThrowBall()
	{
		
	}
}

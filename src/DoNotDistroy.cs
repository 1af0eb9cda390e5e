/*
 * Keeps its GameObject alive across scene loads from its first frame.
 */
using UnityEngine;

public class DoNotDistroy : MonoBehaviour {

	void Start () {
	
	DontDestroyOnLoad(gameObject);
	}
	void Update () {
	
	}
}

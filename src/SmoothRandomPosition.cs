using UnityEngine;

/// <summary>
/// While enabled, moves the object smoothly around the position it had when it started.
/// </summary>
public class SmoothRandomPosition : MonoBehaviour {

	public float speed = 1.0f;
	public float range = 1.0f;

	Vector3 startPosition;

	void Start () {
		startPosition = transform.position;
	}

	void Update () {
		transform.position = startPosition + SmoothRandom.GetVector3(speed) * range;
	}
}

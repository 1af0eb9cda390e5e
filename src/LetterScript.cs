/*
 * Moves an object back and forth along a line through its starting local position at a fixed
 * angle, using the signed offset from the start as radius. Each physics step changes radius by
 * direction*speed/300. Direction flips once the radius magnitude reaches distance.
 */
using UnityEngine;
public class LetterScript : MonoBehaviour
{
	public float speed = 3f;
	public float distance = 1f;
	public int direction = -1;
	public bool translate;	
	public float angle;
	private float radius;
	private Vector2 initialPoint;
	private Transform myTransform;
	public bool randomDirection = true;
	public bool startFromBeginning;
	private int counter;
	
	void Start ()
	{
		myTransform = transform;
		if( randomDirection && Random.value < 0.5f )
		{
			direction = -direction;
		}
		initialPoint = transform.localPosition;
		// Converts the inspector angle to radians and negates it, so positive degrees turn
		// clockwise.
		angle = Mathf.Deg2Rad * angle * -1.0f;
		// This second coin flip runs even when randomDirection is false, so the starting direction
		// is random either way.
		if( Random.value < 0.5)
		{
			direction = -direction;
		}		
		// The starting offset falls between 0.1 and 90% of distance.
		radius = Random.Range(.1f, distance*.9f);
	}
	
	Vector2 TranslatePoint(Vector2 point)
	{
		Vector2 tPoint;
		tPoint.x = radius*Mathf.Cos(angle);
		tPoint.y = radius*Mathf.Sin(angle);
		return tPoint;
	}
	
	void FixedUpdate ()
	{
		if(translate)
		{
			radius += direction*speed/300;
			
			if( Mathf.Abs(radius) >=  distance)
			{
				counter++;
				// Each bounce hides the renderer. It shows again only when it is hidden and
				// counter is a multiple of 6, so it is visible for one stretch in every six.
				if(startFromBeginning)
				{
					if(!gameObject.renderer.enabled && counter % 6 == 0)
					{
						gameObject.renderer.enabled = true;
					}
					else
					{
						gameObject.renderer.enabled = false;
					}
				}
				
				direction = -direction;
			}
			// TranslatePoint ignores its argument, so the position depends only on radius and
			// angle.
			Vector2 deltaPosition = initialPoint + TranslatePoint(myTransform.localPosition);
			myTransform.localPosition = new Vector3(deltaPosition.x, deltaPosition.y, myTransform.localPosition.z);
		}
	}
}

/*
 * Moves this object side to side between minX and maxX while bobbing it within yRange around its
 * starting height. When isFalling is set, it only translates along its local z by 0.1 per frame.
 * The horizontal direction is re-rolled on a random timer, and the roll is reported to a
 * LufiController in its children through direction, changed and stopped.
 */
using UnityEngine;

public class TargetAI : MonoBehaviour
{
	public float speed = 1f; 
	public float minX = -5f;
	public float maxX = 5f;
	private float originalY;
	public float yRange = 3f;
	private bool direction;
	private bool updown;
	private float directionChangeTimeLeft;
	private Vector3 transformVector;
	private bool predirection;
	public bool isFalling;
	
	void Start () {
		// The int Range excludes 10, giving 0..9, so this is a 50% chance.
		direction = (Random.Range (0,10) >= 5);
		// The first interval is 5 to 9 seconds, because the int overload excludes the maximum.
		directionChangeTimeLeft = Random.Range(5,10);
		updown = true;
		originalY = transform.position.y;
		transformVector = new Vector3(0.0f,0.0f,0.0f);
		predirection = direction;
	}
	
	public bool getDirection(){
		return direction;
	}
	// Update is called once per frame
	void Update () {
		if (isFalling==false)
		{
			// Rotated -90 about x before Translate and back after it, so the move uses the axes of
			// that turned pose.
			transform.Rotate(-90,0,0);
			transformVector.Set(0.0f,0.0f,0.0f);
			// With yRange 3, the object turns down above originalY+1.5 and up below originalY-1.5.
			if (transform.position.y>originalY + yRange/2)
				updown = false;
			if (transform.position.y<originalY - yRange/2)
				updown = true;
			
			if (updown)
			{
				transformVector.y = 0.5f * speed * Time.deltaTime;
			}
			else
			{
				transformVector.y = -0.5f * speed * Time.deltaTime;
			}
			
			
			// A child LufiController must exist by the time the timer expires or an x limit is
			// reached.
			LufiController script = GetComponentInChildren<LufiController>();
			
			if (directionChangeTimeLeft <= 0)
			{
				// Later intervals are 3 to 7 seconds. changed is raised only when the new roll
				// differs from the previous one.
				directionChangeTimeLeft = UnityEngine.Random.Range(3,8);
				direction = (Random.Range (0,10) >= 5);
				script.direction = direction;
				if (direction!=predirection)
				{
					script.changed = true;
				}
				predirection = direction;
				
				
			}
			if (direction)
			{
				if (transform.position.x < maxX)
				{
					
					transformVector.x = speed*Time.deltaTime;
				}else {
					// At a limit the x step stays zero and stopped is set.
					script.stopped = true;
				}
			}
			if (!direction)
			{
				if (transform.position.x > minX)
				{
					transformVector.x = -speed*Time.deltaTime;
				}else {
					script.stopped = true;
				}
			}
			directionChangeTimeLeft -= Time.deltaTime;
			
			
			transform.Translate(transformVector);
			
			transform.Rotate(+90,0,0);
		}
		else
			transform.Translate(0.0f,0.0f,0.1f);
		
	}
	private float Distance (float a, float b)
	{
		return Mathf.Abs(b - a);
	}
}

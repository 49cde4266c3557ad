/*
 * Lets one finger drag this object. A touch that begins in a box just below the object's screen
 * position is claimed, and the finger id is kept in a static field. RightController reads that
 * field and will not take the same finger. While the finger is held, each move places the object
 * under it. Ending or cancelling the touch frees it. While nothing is claimed, movement of
 * GlobalControllerScript's finger nudges the object by the touch delta.
 */
using UnityEngine;

public class LeftController : MonoBehaviour
{
	public float touchRadius = 200;
	public float speedX = 3.0f;
	public float speedY = 1.5f;
	private Vector2 screenCoordinates;
	/// <summary>
	/// Static, so the value is shared by every instance. -1 means free.
	/// </summary>
	public static int storedFinger;
	private Vector3 dScreenPosition;
	private Vector3 dWorldPosition;
	private Vector3 dTranslation;
	
	void  Start (){
		storedFinger = -1;
		dScreenPosition.Set(transform.position.x, transform.position.y, 17);
		dWorldPosition.Set(transform.position.x, transform.position.y, transform.position.z);
		dTranslation.Set(0,0,0);
	}
	
	void  Update (){
		
		screenCoordinates = Camera.main.WorldToScreenPoint(transform.position);
		if (storedFinger==-1)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase==TouchPhase.Began)
				{
					// A claim needs no GlobalControllerScript finger to be held. For an object at
					// screen (300,500) with radius 200, the box accepts x from 100 to 500 and y
					// from 100 to 500.
					if (storedFinger!=touch.fingerId && GlobalControllerScript.storedFinger==-1) 
					if (touch.position.x>screenCoordinates.x - touchRadius && 
					    touch.position.x<screenCoordinates.x + touchRadius && 
					    touch.position.y>screenCoordinates.y - 2*touchRadius && 
					    touch.position.y<screenCoordinates.y )
						storedFinger = touch.fingerId;
				}
				if (GlobalControllerScript.storedFinger!=-1 && touch.fingerId==GlobalControllerScript.storedFinger && touch.phase==TouchPhase.Moved)
				{
					// Shift is delta × deltaTime × speed. For example, 10 px at 0.02 s with speedX
					// 3 moves 0.6.
					transform.Translate(touch.deltaPosition.x * Time.deltaTime*speedX, touch.deltaPosition.y * Time.deltaTime*speedY, 0);
				}
			}
		}
		else {
			foreach (Touch touch in Input.touches) {
				
				if (touch.fingerId==storedFinger){
					
					if (touch.phase == TouchPhase.Moved ) 
					{
						// Using the camera-to-object distance as depth makes ScreenToWorldPoint
						// land at the object's distance. Only x and y of the difference are
						// applied.
						dScreenPosition.Set(touch.position.x, touch.position.y, Vector3.Distance(Camera.main.transform.position, transform.position));
						dWorldPosition =  Camera.main.ScreenToWorldPoint(dScreenPosition);
						dTranslation = dWorldPosition - transform.position;
						
						transform.Translate(dTranslation.x, dTranslation.y,0);
					}
					else if (touch.phase == TouchPhase.Ended)
					{
						storedFinger = -1;
					}
					else if (touch.phase == TouchPhase.Canceled)
					{
						storedFinger = -1;
					}
				}
			}
			
		}
	}
	
}

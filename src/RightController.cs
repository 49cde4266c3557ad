/*
 * Mirror of LeftController for a second draggable object. A touch beginning in the box under this
 * object is claimed into a static finger id. Fingers already held by LeftController or
 * GlobalControllerScript are refused, so the two sides never share a finger. Moves of the claimed
 * finger place the object under it, and Ended or Canceled frees it. While unclaimed, moves of
 * GlobalControllerScript's finger shift it by scaled deltas.
 */
using UnityEngine;

public class RightController : MonoBehaviour
{
	public float touchRadius = 200;
	public float speedX = 3.0f;
	public float speedY = 1.5f;
	private Vector2 screenCoordinates;
	/// <summary>
	/// Static and shared across instances. -1 marks it free.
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
					// LeftController.storedFinger is checked here, so the left side wins a finger
					// it already holds. The box is touchRadius either side in x and up to
					// 2*touchRadius below in y.
					if (LeftController.storedFinger!=touch.fingerId && GlobalControllerScript.storedFinger==-1) 
					if (touch.position.x>screenCoordinates.x - touchRadius && 
					    touch.position.x<screenCoordinates.x + touchRadius && 
					    touch.position.y>screenCoordinates.y - 2*touchRadius && 
					    touch.position.y<screenCoordinates.y )
						storedFinger = touch.fingerId;
				}
				if (GlobalControllerScript.storedFinger!=-1 && touch.fingerId==GlobalControllerScript.storedFinger && touch.phase==TouchPhase.Moved)
				{
					// With speedY 1.5, a 20 px vertical delta at 0.02 s moves 0.6 units.
					transform.Translate(touch.deltaPosition.x * Time.deltaTime*speedX, touch.deltaPosition.y * Time.deltaTime*speedY, 0);
				}
			}
		}
		else {
			foreach (Touch touch in Input.touches) {
				
				if (touch.fingerId==storedFinger){
					
					if (touch.phase == TouchPhase.Moved ) 
					{
						// The depth is the current camera distance, so the finger's screen point
						// maps to the object's distance before the x/y offset is taken.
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

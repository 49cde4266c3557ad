using UnityEngine;

/// <summary>
/// Holds a touch that began outside both paddles, so that its movement drags them both; runs in
/// LateUpdate, after the paddles have had their pick.
/// </summary>
public class GlobalControllerScript : MonoBehaviour {
	public static int storedFinger;
	public bool CanControl = true;
	public bool TimeIsUp;
	public bool isFalling;
	public TargetAI Target;

	// Use this for initialization
	void Start () {
		storedFinger = -1;
	}

	void LateUpdate () {
		if (Target != null)
			Target.isFalling = isFalling;
		foreach (Touch touch in Input.touches) {
			if (storedFinger == -1) {
				if (touch.phase == TouchPhase.Began && CanControl && !TimeIsUp &&
				    touch.fingerId != LeftController.storedFinger && touch.fingerId != RightController.storedFinger)
					storedFinger = touch.fingerId;
			}
			else if (touch.fingerId == storedFinger && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
				storedFinger = -1;
		}
	}
}

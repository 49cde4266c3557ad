/*
 * Counts down whole seconds from TimeLimit in the GUIText and starts Repulo once at startup. It
 * raises Stage as time runs low. At zero it sets TimeIsUp and isFalling on the controller every
 * frame.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {
	
	public float TimeLimit = 120f;
	public int TimeLeft;
	private float localTime;
	public GameObject Repulo;
	public int Stage;
	
	public GlobalControllerScript ControllerScript;
	
	// Use this for initialization
	void Start () {
		guiText.material.color = new Color(0f,0f,0f,0.9f);
		localTime = Time.time;
		if (Repulo!=null)
		{
			RepuloScript1 script1 = Repulo.GetComponent<RepuloScript1>();
			script1.Go();
		}
		Stage = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// The cast truncates, so 119.7 s left shows 119.
		TimeLeft =(int)(TimeLimit - (Time.time - localTime));
		if (TimeLeft<=0){
			TimeLeft = 0;
			if (ControllerScript!=null)
			{
			ControllerScript.TimeIsUp = true;
			ControllerScript.isFalling = true;
			}
		}
		guiText.text = TimeLeft.ToString();
		// With 120 s, Stage becomes 2 just after 40 s have elapsed and 3 just after 80 s.
		if (TimeLeft < 80) Stage=2;
		if (TimeLeft < 40) Stage=3;
	}
}

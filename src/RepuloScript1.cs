/*
 * Each Go call counts a run and makes the object drop 0.2 units per frame along its local axis,
 * tilting +0.25° per frame for the first 15 units and -0.15° after that. Past 100 units (about 500
 * frames) it stops, is parked at (-50, 10, 14) and hidden.
 */
using UnityEngine;

public class RepuloScript1 : MonoBehaviour {
	private bool isGoing;
	private int stage;
	private float meters;
	public int DoneTime = 0;
	public TimerScript timer;

	// Use this for initialization
	void Start () {
		renderer.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isGoing == true) {
			meters += 0.2f;
			transform.Translate(0, -0.2f, 0);
		    if (meters > 15)
                stage = 1;

            if (stage == 0)
                transform.Rotate(Vector3.forward, 0.25f);
            else
                transform.Rotate(Vector3.forward, -0.15f);

		    if (meters > 100) 
            {
				isGoing = false;
				transform.position = new Vector3(-50f, 10f, 14f);
				renderer.enabled = false;
			}
		}
	}

	public void Go()
    {
		DoneTime++;
		isGoing = true;
		stage = 0;
		meters = 0;
		renderer.enabled = true;
    }
}

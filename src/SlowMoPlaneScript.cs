using UnityEngine;

public class SlowMoPlaneScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Starts fully transparent; Fade makes it 0.9 alpha and Update clears it.
		renderer.material.color = new Color(1.0f,1.0f,1.0f,0.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.renderer.material.color.a>0.0f)
			gameObject.renderer.material.color = new Color(1.0f,1.0f,1.0f,gameObject.renderer.material.color.a-0.01f);
	}
	
	public void Fade()
	{
		renderer.material.color = new Color(1.0f,1.0f,1.0f,0.9f);
	}
}

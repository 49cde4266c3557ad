/*
 * Shows this screen for 5 seconds, then starts a CameraFade from clear toward opaque black, and
 * loads level 1 once 8 seconds have passed.
 */
using UnityEngine;

public class WarningScript : MonoBehaviour {
	private float localTime;
	// Use this for initialization
	void Start () {
		localTime = Time.time;
	}
	
	public CameraFade FadeScript;
	/// <summary>
	/// Makes sure the fade is started only once.
	/// </summary>
	private bool FadeOutStarted=false;
	void Update () {
		if (Time.time - localTime > 5.0f && !FadeOutStarted)
		{
			FadeOutStarted=true;
			if (FadeScript!=null)
			{
				FadeScript.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
				FadeScript.m_DeltaColor=new Color(0.0f,0.0f,0.0f,.15f);
				FadeScript.StartFade(new Color(0.0f,0.0f,0.0f,1f),5.0f);
			}
		}
		if (Time.time - localTime > 8.0f) 
		{
			Application.LoadLevel(1);
		}
	}
}

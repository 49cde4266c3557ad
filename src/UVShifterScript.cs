/*
 * Plays a four-frame animation from a 2x2 sprite sheet. It shows one quarter of the main texture
 * and steps the offset once more than PlaySpeed seconds have passed.
 */
using UnityEngine;

public class UVShifterScript : MonoBehaviour {
	public float PlaySpeed = 0.2f;
	private float localTime;
	private Vector2 texturePos;
	private int frame;
	// Use this for initialization
	void Start () {
		renderer.material.SetTextureScale ("_MainTex", new Vector2(0.5f,0.5f));
		texturePos = new Vector2(0.0f,0.0f);
		frame=0;
		localTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - localTime > PlaySpeed)
		{
			localTime = Time.time;
			frame++;
			// Frames cycle 0..3 through offsets (0,0), (0.5,0), (0,0.5), (0.5,0.5). With PlaySpeed
			// 0.2, one cycle takes a bit over 0.8 s.
			if (frame>3) frame=0;
			if (frame==0) { texturePos.x=0.0f; texturePos.y=0.0f;}
			if (frame==1) { texturePos.x=0.5f; texturePos.y=0.0f;}
			if (frame==2) { texturePos.x=0.0f; texturePos.y=0.5f;}
			if (frame==3) { texturePos.x=0.5f; texturePos.y=0.5f;}
			renderer.material.SetTextureOffset("_MainTex", new Vector2(texturePos.x,texturePos.y));
		}
	}
}

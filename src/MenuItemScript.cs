/*
 * Menu button that plays its animation on hover, shows the pressed texture while the left button
 * is held over it, and calls MenuScript by id: 1 Play, 2 HighScore, 3 Credits.
 */
using UnityEngine;

public class MenuItemScript : MonoBehaviour {
	public Texture ButtonUp;
	public Texture ButtonDown;
	public int id;
	public MenuScript menuScript;

	// Use this for initialization
	void Start () {
		
	}

	public void OnMouseEnter() {
		animation.Play();
	}

	public void OnMouseOver() {
		// Nothing runs without a ButtonDown texture. Because this is called on every held frame,
		// MenuScript has to ignore the repeats.
		if(Input.GetMouseButton(0) && ButtonDown != null){
			gameObject.GetComponentInChildren<Renderer>().material.mainTexture = ButtonDown;
			if(id == 1){
				menuScript.Play();
			}
			else if(id == 2){
				menuScript.HighScore();
			}
			else if(id == 3){
				menuScript.Credits();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!Input.GetMouseButton(0) && ButtonUp != null){
			gameObject.GetComponentInChildren<Renderer>().material.mainTexture = ButtonUp;
		}
	}
}

/*
 * Main-menu controller. A choice starts a two-second fade to black, and once more than a second
 * has passed since the choice, Update loads scene 2, 3 or 4. Play first opens a name window and
 * waits for the InputName component to report Done. It then stores the name in PlayerPrefs and
 * starts the fade for choice 1.
 */
using UnityEngine;

public class Scores {
	public int score;
	public string name;
};

public class MenuScript : MonoBehaviour {

	private float localTime;
	public CameraFade FadeScript;
	private int choice;
	public GameObject WindowObject;
	public GUIText InputText;
	private bool HasName;
	private bool WaitingForName;

	// Use this for initialization
	void Start () {
		Screen.showCursor = true;
		localTime = Time.time;
		if(InputText != null){
			InputText.guiText.enabled = false;
		}
		// The stored player name is reset to "_" on every menu load, so a name is kept only if one
		// is entered here.
		PlayerPrefs.SetString("PlayerNameUnique","_");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		if(Time.time - localTime > 1 && choice == 1){
			Application.LoadLevel(2);
		}
		if(Time.time - localTime > 1 && choice == 2){
			Application.LoadLevel(3);
		}
		if(Time.time - localTime > 1 && choice == 3){
			Application.LoadLevel(4);
		}
		if(WaitingForName && InputText.GetComponent<InputName>().Done == true){
			PlayerPrefs.SetString("PlayerNameUnique", InputText.guiText.text);
			if(choice == 0){
				localTime = Time.time;
				choice = 1;
				if(FadeScript != null){
					FadeScript.SetScreenOverlayColor(new Color(0,0,0,0));
					FadeScript.m_DeltaColor = new Color(0,0,0,1);
					FadeScript.StartFade(new Color(0,0,0,1), 2);
				}
			}
		}
		
	}

	public void Play(){
		if(!HasName){
			if(WindowObject != null){
				WindowObject.GetComponentInChildren<Renderer>().enabled = true;
				WindowObject.animation.Play();
			}
			if(InputText != null){
				InputText.guiText.enabled = true;
				InputText.GetComponent<InputName>().Done = false;
				InputText.guiText.text = "PlayerName";
			}
			WaitingForName = true;
		}
	}

	public void HighScore(){
		// Checking choice == 0 makes the first selection final, so repeat calls from a held button
		// do not restart the one-second delay.
		if(choice == 0){
			localTime = Time.time;
			choice = 2;
			if(FadeScript != null){
				FadeScript.SetScreenOverlayColor(new Color(0,0,0,0));
				FadeScript.m_DeltaColor = new Color(0,0,0,1);
				FadeScript.StartFade(new Color(0,0,0,1), 2);
			}
		}
	}

	public void Credits(){
		if(choice == 0){
			localTime = Time.time;
			choice = 3;
			if(FadeScript != null){
				FadeScript.SetScreenOverlayColor(new Color(0,0,0,0));
				FadeScript.m_DeltaColor = new Color(0,0,0,1);
				FadeScript.StartFade(new Color(0,0,0,1), 2);
			}
		}
	}
}

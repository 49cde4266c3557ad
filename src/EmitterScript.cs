using UnityEngine;

public class EmitterScript : MonoBehaviour {
	public bool Do;

	// Update is called once per frame
	void Update () {
		if (Do) {
			particleSystem.Play();
			Do = false;
		}
	}
}

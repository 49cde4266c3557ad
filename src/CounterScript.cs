using UnityEngine;

public class CounterScript : MonoBehaviour {
	public int Count;

	// Update is called once per frame
	void Update () {
		guiText.text = Count.ToString();
	}
}

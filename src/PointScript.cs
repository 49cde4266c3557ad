using UnityEngine;

public class PointScript : MonoBehaviour {
    public bool probe = true;
	// Use this for initialization
	void Start () {
        animation.Play();
	}
	
	// Update is called once per frame
	void Update () {
        // probe defaults to true, which keeps the object after its animation ends.
        if (!animation.isPlaying && !probe)
            Destroy(gameObject);
	}
}

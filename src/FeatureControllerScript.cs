using UnityEngine;

/// <summary>
/// Runs one feature at a time, started by a joker: slow motion or half spawn, for FeatureTime
/// seconds.
/// </summary>
public class FeatureControllerScript : MonoBehaviour {
	public int feature;
	public float FeatureTime = 10.0f;
	public SlowMoPlaneScript SlowMoPlane;
	private float localTime;

	public void PushFeature(Vector3 position) {
		if (feature != 0)
			return;
		localTime = Time.time;
		feature = Random.Range(FeatureType.SlowMotion, FeatureType.HalfSpawn + 1);
		if (feature == FeatureType.SlowMotion) {
			Time.timeScale = 0.5f;
			Time.fixedDeltaTime = 0.01f;
			if (SlowMoPlane != null)
				SlowMoPlane.Fade();
		}
	}

	// Update is called once per frame
	void Update () {
		if (feature != 0 && Time.time - localTime > FeatureTime) {
			if (feature == FeatureType.SlowMotion) {
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.02f;
			}
			feature = 0;
		}
	}
}

/*
 * Manages one falling object that can be caught by Target. It becomes catchable only after
 * FixedUpdate sees it below y=6. A catch marks it as counted, plays its sound, and either starts
 * shrinking it or, for a joker, plays its animation. Update shrinks a disappearing object each
 * frame until it is small enough, then applies its score effect by whatType and destroys it. An
 * uncounted object instead triggers the Emitter. A joker finishes by restoring normal time and
 * control and pushing a feature. FixedUpdate also keeps z near zero.
 */
using UnityEngine;

public class FallingEntityScript1 : MonoBehaviour {
	/// <summary>
	/// Per-step z correction used by FixedUpdate: 0.1 of position plus an equal velocity change
	/// toward the z=0 plane, applied while z is outside ±0.5.
	/// </summary>
	private Vector3 backing;
	public bool isClone;
	public int whatType;
	public bool disappearing;
	public GameObject Kaboom;
	public GameObject Emitter;
	public GameObject Lufi;
	public GameObject Plus5;
	public GameObject Plus10;
	public FeatureControllerScript FeatureScript;
	public GUIText CounterObject;
	private CounterScript counter;
	public GameObject Target;
	private Vector3 startingScale;
	/// <summary>
	/// Set only in FixedUpdate. Until it is set, collisions with Target are ignored and a joker
	/// clone is not checked against the y=15 ceiling.
	/// </summary>
	private bool eatable;
	public bool counts;
	public bool IsJoker;
	public bool jokerPlayed;
	private float defaultTimeScale;
	private float defaultFixedDeltaTime;
	public GlobalControllerScript ControlScript;
	public GameObject SoundObject;
	void Start () {
		defaultTimeScale = 1.0f;
		defaultFixedDeltaTime = 0.02f;
		backing = new Vector3(0.0f,0.0f,0.10f);
		startingScale = transform.localScale;
		eatable = false;
		// CounterObject must be assigned and must carry a CounterScript, because the scoring code
		// uses counter directly.
		counter = CounterObject.GetComponent<CounterScript>();
		counts = false;
	}
	void OnCollisionEnter(Collision collision) {
			// Only contact with Target counts, and only once eatable. A joker plays its animation
			// instead of shrinking, and Update finishes it when the animation ends.
			if (collision.gameObject == Target && eatable) {
			if (!IsJoker)
				disappearing = true;
			else {
				animation.Play();
				jokerPlayed = true;
			}
			counts = true;
			if (SoundObject!=null)
			SoundObject.audio.Play();

		}
	}
	// Update is called once per frame
	void Update () {
		// A joker clone that rises above y=15 after becoming eatable vanishes and hands back time
		// scale and control, but pushes no feature.
		if (isClone && IsJoker && eatable) {
			if (rigidbody.position.y>15.0f)
			{
				disappearing = true;
				if (FeatureScript!=null && FeatureScript.feature!=FeatureType.SlowMotion)
				{
					Time.timeScale = defaultTimeScale;
					Time.fixedDeltaTime = defaultFixedDeltaTime;
				}
				if (ControlScript!=null)
					ControlScript.CanControl = true;
				
			}
			}
		// jokerPlayed is cleared first, so this block runs once per played animation.
		if (IsJoker && !animation.isPlaying && jokerPlayed==true )
		{
			jokerPlayed = false;
			disappearing = true;
			if (FeatureScript!=null && FeatureScript.feature!=FeatureType.SlowMotion)
			{
				Time.timeScale = defaultTimeScale;
				Time.fixedDeltaTime = defaultFixedDeltaTime;
			}
			if (ControlScript!=null)
				ControlScript.CanControl = true;
			if (FeatureScript!=null)
				FeatureScript.PushFeature(rigidbody.transform.position);
		}
		if (disappearing) {
			// Shrinks 30% per frame. From full scale the x factor goes 0.7, 0.49, 0.343, so
			// removal happens on the third frame.
			transform.localScale *= 0.7f;
			if (transform.localScale.x < startingScale.x * 0.4f) {
				if (counts) {
					if (whatType == 1) {
						counter.Count += 5;
						if (Plus5!=null)
						{
						GameObject instance = (GameObject)Instantiate(Plus5, transform.position+new Vector3(0.0f,0.0f,-1.0f), Plus5.transform.rotation);
						PointScript script = instance.GetComponent<PointScript>();
						script.probe=false;
						}
					}
					if (whatType == 2) {
						// The cast truncates, e.g. 105 * 1.1 = 115.5 becomes 115.
						counter.Count = (int) (counter.Count*1.1f);
						if (Plus10!=null)
						{
							GameObject instance = (GameObject)Instantiate(Plus10, transform.position+new Vector3(0.0f,0.0f,-1.0f), Plus10.transform.rotation);
							PointScript script = instance.GetComponent<PointScript>();
							script.probe=false;
						}
					}
					if (whatType == 3) {
						// Also truncated, e.g. 99 * 0.8 = 79.2 becomes 79.
						counter.Count = (int) (counter.Count*0.8f);
						if (Kaboom!=null)
						{
							GameObject instance = (GameObject)Instantiate(Kaboom, transform.position+new Vector3(0.0f,0.0f,-1.0f), Kaboom.transform.rotation);
							KaboomScript script = instance.GetComponent<KaboomScript>();
							script.probe=false;
							if (Lufi!=null)
							{
								LufiController controller = Lufi.GetComponent<LufiController>();
								controller.Health-=20;
							}
						}
					}
				}
				// An object that disappears without being caught moves Emitter to half its own
				// local x and triggers it.
				if (counts==false)
				{
					if (Emitter!=null)
					{
						Emitter.transform.localPosition=new Vector3(transform.localPosition.x*0.5f,Emitter.transform.localPosition.y,Emitter.transform.localPosition.z);
						EmitterScript script = Emitter.GetComponent<EmitterScript>();
						script.Do = true;
					}
				}
				Destroy(this.gameObject);
			}
		}
	}
	void FixedUpdate(){
		if (rigidbody.position.z>0.5f)
		{
			rigidbody.MovePosition(rigidbody.position - backing);
			rigidbody.AddForce(-backing,ForceMode.VelocityChange);
		}
		if (rigidbody.position.z<-0.5f)
		{
			rigidbody.MovePosition(rigidbody.position + backing);
			rigidbody.AddForce(backing,ForceMode.VelocityChange);
		}
		if (transform.position.y<6.0f) eatable = true;
		// Only clones are removed for falling out of view.
		if (transform.position.y<-15.0f && isClone)
		{
			disappearing = true;
		}
	}
}

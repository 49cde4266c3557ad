/*
 * Spawns falling objects from this object's position on three independent timers. Each frame it
 * reads TimerScript's Stage to set the intervals, and FeatureControllerScript can shorten the main
 * one. The main timer picks one of up to eleven prefab slots at random, the second picks between
 * two, and the third always spawns the same one. Every spawned copy gets a random rotation and has
 * its FallingEntityScript1 flagged as a clone. After the spawn checks, the spawner jumps to a
 * random x column, so the next spawn drops from somewhere else.
 */
using UnityEngine;

public class EntityControllerScript : MonoBehaviour {
    public GameObject Object1;
    public GameObject Object2;
    public GameObject Object3;
    public GameObject Object4;
    public GameObject Object5;
    public GameObject Object6;
    public GameObject Extra1;
    public GameObject Extra2;
    public GameObject Extra3;
    public GameObject Extra4;
    public GameObject Extra5;
    public GameObject Extra6;
    public GameObject Extra7;
    public GameObject RubikKocka;
    /// <summary>
    /// Time of the last tick of the main, second and third spawn timers; each is compared against
    /// its matching timeBetweenSpawns value.
    /// </summary>
    private float localTime;
    private float localTime2;
    private float localTime3;
    private Vector3 transformVector;
    public GameObject Target;
    public TimerScript timer;
    /// <summary>
    /// Inspector defaults for the three intervals in seconds. Update overwrites all three whenever
    /// Stage is 1, 2 or 3, so these values only take effect in other stages.
    /// </summary>
    public float timeBetweenSpawns = 1.0f;
    public float timeBetweenSpawns2 = 3.0f;
    public float timeBetweenSpawns3 = 6.0f;
    public FeatureControllerScript FeatureScript;

	// Use this for initialization
	void Start () {
        // Starting all three timers now means nothing spawns until each full interval has passed.
        localTime = Time.time;
        localTime2 = Time.time;
        localTime3 = Time.time;
        transformVector = new Vector3(0,0,0);
	}

	// Update is called once per frame
	void Update () {
        transformVector.Set(0, 0, 0);

        // Stage is read every frame, so new intervals apply as soon as it changes; for example, in
        // stage 3 the main timer fires every 5 s, the second every 3 s and the third every 2 s.
        if (timer.Stage == 1)
        {
            timeBetweenSpawns = 1;
            timeBetweenSpawns2 = 15;
            timeBetweenSpawns3 = 40;
        }
        if (timer.Stage == 2)
        {
            timeBetweenSpawns = 2;
            timeBetweenSpawns2 = 6;
            timeBetweenSpawns3 = 8;
        }
        if (timer.Stage == 3)
        {
            timeBetweenSpawns = 5;
            timeBetweenSpawns2 = 3;
            timeBetweenSpawns3 = 2;
        }

	    // This runs after the stage block, so HalfSpawn overrides the stage's main interval with
	    // 0.5 s; the second and third timers are untouched.
	    if (FeatureScript != null) {
            if(FeatureScript.feature == FeatureType.HalfSpawn)
            {
	            timeBetweenSpawns = 0.5f;
            }
        }

	    // The comparison is strict, so the timer fires on the first frame after more than the
	    // interval has elapsed, and resetting to Time.time drops any leftover fraction.
	    if (Time.time - localTime > timeBetweenSpawns) {
            localTime = Time.time;
			// Integer Random.Range excludes its upper bound, giving 1 to 9 up to stage 1 and 1 to
			// 11 afterwards, so Extra7 (10) and RubikKocka (11) only appear from stage 2 on.
			int number = Random.Range(1, 10);
            if (timer.Stage > 1)
            {
                number = Random.Range(1, 12);
            }
            // Each branch maps one number to one slot; if that slot is empty, the tick spawns
            // nothing but the timer has already been reset.
            if (Object1 != null && number == 1)
            {
                GameObject   Instance1 = (GameObject)Instantiate(Object1, transform.position, transform.rotation);

                // Integer ranges give whole-degree turns of 0 to 359 on each axis, applied on top
                // of the spawner's own rotation.
                Instance1.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                // The prefab must carry a FallingEntityScript1; otherwise GetComponent returns
                // null and setting isClone throws.
                FallingEntityScript1 Instance1FS = Instance1.GetComponent<FallingEntityScript1>();
                Instance1FS.isClone = true;
            }
            if (Object2 != null && number == 2)
            {
                GameObject Instance2 = (GameObject)Instantiate(Object2, transform.position, transform.rotation);

                Instance2.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance2FS = Instance2.GetComponent<FallingEntityScript1>();
                Instance2FS.isClone = true;
            }
            if (Object3 != null && number == 3)
            {
                GameObject Instance3 = (GameObject)Instantiate(Object3, transform.position, transform.rotation);

                Instance3.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance3FS = Instance3.GetComponent<FallingEntityScript1>();
                Instance3FS.isClone = true;
            }
            if (Extra1 != null && number == 4)
            {
                GameObject Instance4 = (GameObject)Instantiate(Extra1, transform.position, transform.rotation);

                Instance4.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance4FS = Instance4.GetComponent<FallingEntityScript1>();
                Instance4FS.isClone = true;
            }
            if (Extra2 != null && number == 5)
            {
                GameObject Instance5 = (GameObject)Instantiate(Extra2, transform.position, transform.rotation);

                Instance5.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance5FS = Instance5.GetComponent<FallingEntityScript1>();
                Instance5FS.isClone = true;
            }
			if (Extra3 != null && number == 6)
            {
                GameObject Instance6 = (GameObject)Instantiate(Extra3, transform.position, transform.rotation);

                Instance6.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance6FS = Instance6.GetComponent<FallingEntityScript1>();
                Instance6FS.isClone = true;
            }
            if (Extra4 != null && number == 7)
            {
                GameObject Instance2 = (GameObject)Instantiate(Extra4, transform.position, transform.rotation);

                Instance2.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance2FS = Instance2.GetComponent<FallingEntityScript1>();
                Instance2FS.isClone = true;
            }
            if (Extra5 != null && number == 8)
            {
                GameObject Instance3 = (GameObject)Instantiate(Extra5, transform.position, transform.rotation);

                Instance3.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance3FS = Instance3.GetComponent<FallingEntityScript1>();
                Instance3FS.isClone = true;
            }
            if (Extra6 != null && number == 9)
            {
                GameObject Instance4 = (GameObject)Instantiate(Extra6, transform.position, transform.rotation);

                Instance4.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance4FS = Instance4.GetComponent<FallingEntityScript1>();
                Instance4FS.isClone = true;
            }
            if (Extra7 != null && number == 10)
            {
                GameObject Instance5 = (GameObject)Instantiate(Extra7, transform.position, transform.rotation);

                Instance5.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance5FS = Instance5.GetComponent<FallingEntityScript1>();
                Instance5FS.isClone = true;
            }
            // Here number > 10 can only be 11; this copy is also flagged IsJoker.
            if (RubikKocka != null && number > 10)
            {
                GameObject Instance7 = (GameObject)Instantiate(RubikKocka, transform.position, transform.rotation);

                Instance7.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance7FS = Instance7.GetComponent<FallingEntityScript1>();
                Instance7FS.isClone = true;
                Instance7FS.IsJoker = true;
            }
	    }


        if (Time.time - localTime2 > timeBetweenSpawns2)
        {
            localTime2 = Time.time;
            // Yields 1 or 2, choosing Object4 or Object5 with equal odds.
            int number = Random.Range(1, 3);

            if (Object4 != null && number == 1)
            {
                GameObject Instance1 = (GameObject)Instantiate(Object4, transform.position, transform.rotation);
                Instance1.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance1FS = Instance1.GetComponent<FallingEntityScript1>();
                Instance1FS.isClone = true;
            }
            if (Object5 != null && number == 2)
            {
                GameObject Instance1 = (GameObject)Instantiate(Object5, transform.position, transform.rotation);
                Instance1.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                FallingEntityScript1 Instance1FS = Instance1.GetComponent<FallingEntityScript1>();
                Instance1FS.isClone = true;
            }
        }

        if (Time.time - localTime3 > timeBetweenSpawns3)
        {
            localTime3 = Time.time;
            // The third timer has no random pick: each tick spawns Object6 whenever it is
            // assigned.
            if (Object6 != null)
            {
                GameObject Instance1 = (GameObject)Instantiate(Object6, transform.position, transform.rotation);
                Instance1.transform.Rotate(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
                FallingEntityScript1 Instance1FS = Instance1.GetComponent<FallingEntityScript1>();
                Instance1FS.isClone = true;
            }
        }

        transformVector = transform.position;
        // Random.Range(1, 16) gives 1 to 15, so x lands on a whole number from -7 to 7 every
        // frame, while y and z are kept.
        transformVector.x = Random.Range(1, 16) - 8;
        transform.position = transformVector;
 	}
}

using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a level as the example host builds it and plays frames on the engine stand-in.
/// </summary>
static class Play {
	public static void Start (int level) {
		Engine.LevelBuilder = Levels.Build;
		Random.seed = 1;
		Engine.Start(level);
	}

	public static void Wait (float seconds) {
		for (int i = 0; i < System.Math.Round(seconds * 60); i++)
			Engine.Frame();
	}

	public static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static void Touch (int finger, TouchPhase phase, float x, float y, float dx = 0) {
		Input.touches = new[] { new Touch { fingerId = finger, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, 0) } };
		Engine.Frame();
	}

	// A clone of one of the spawner's prefabs, marked as the spawner marks it.
	public static GameObject Drop (string prefab, Vector3 at) {
		var original = (GameObject)typeof(EntityControllerScript).GetField(prefab).GetValue(Get<EntityControllerScript>("Spawner"));
		var clone = (GameObject)Object.Instantiate(original, at, Quaternion.identity);
		clone.GetComponent<FallingEntityScript1>().isClone = true;
		clone.GetComponent<FallingEntityScript1>().IsJoker = prefab == "RubikKocka";
		return clone;
	}
}

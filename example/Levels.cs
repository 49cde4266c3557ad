using UnityEngine;

/// <summary>
/// The host's part of the levels that the scripts load with Application.LoadLevel: it creates the
/// objects and wires the public fields as the levels would. Missing art is a blank, named Texture.
/// </summary>
public static class Levels {
	public static void Build (int level) {
		GameObject camera = Make("Main Camera", 0, 0, -10);
		camera.AddComponent<Camera>();
		if (level == 0)
			Make("Warning", 0, 0, 0).AddComponent<WarningScript>().FadeScript = camera.AddComponent<CameraFade>();
		if (level == 1)
			Menu(camera.AddComponent<CameraFade>());
		if (level == 2) {
			camera.transform.position = new Vector3(0, 0, -17);
			Game();
		}
	}

	static GameObject Make (string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// Buttons at screen pixels (640, 485) Play, (640, 360) HighScore, (640, 235) Credits.
	static void Menu (CameraFade fade) {
		MenuScript menu = Make("Menu", 0, 0, 0).AddComponent<MenuScript>();
		menu.FadeScript = fade;
		menu.WindowObject = Make("Window", 0, 0, 1);
		menu.WindowObject.AddComponent<Renderer>().enabled = false;
		menu.WindowObject.AddComponent<Animation>();
		GameObject input = Make("InputText", 0.5f, 0.5f, 0);
		menu.InputText = input.AddComponent<GUIText>();
		menu.InputText.enabled = false;
		input.AddComponent<InputName>();
		string[] names = { "Play", "HighScore", "Credits" };
		for (int id = 1; id <= 3; id++) {
			GameObject button = Make(names[id - 1], 0, 4 - 2 * id, 0);
			button.transform.localScale = new Vector3(3, 1, 1);
			button.AddComponent<Collider>();
			button.AddComponent<Animation>();
			button.AddComponent<Renderer>();
			MenuItemScript item = button.AddComponent<MenuItemScript>();
			item.id = id;
			item.menuScript = menu;
			item.ButtonUp = new Texture { name = names[id - 1] + "Up" };
			item.ButtonDown = new Texture { name = names[id - 1] + "Down" };
		}
	}

	static GameObject Prefab (string name) {
		GameObject o = new GameObject(name);
		Engine.TakeOut(o);
		return o;
	}

	static void Game () {
		GameObject timer = Make("Timer", 0.5f, 0.95f, 0);
		timer.AddComponent<GUIText>();
		TimerScript timerScript = timer.AddComponent<TimerScript>();
		timerScript.Repulo = Make("Repulo", -50, 10, 14);
		timerScript.Repulo.AddComponent<Renderer>();
		timerScript.Repulo.AddComponent<RepuloScript1>().timer = timerScript;
		GlobalControllerScript global = Make("GlobalController", 0, 0, 0).AddComponent<GlobalControllerScript>();
		timerScript.ControllerScript = global;
		FeatureControllerScript features = Make("FeatureController", 0, 0, 0).AddComponent<FeatureControllerScript>();
		GameObject plane = Make("SlowMoPlane", 0, 0, -5);
		plane.AddComponent<Renderer>();
		features.SlowMoPlane = plane.AddComponent<SlowMoPlaneScript>();
		GameObject counter = Make("Counter", 0.05f, 0.95f, 0);
		GUIText counterText = counter.AddComponent<GUIText>();
		counter.AddComponent<CounterScript>();

		GameObject target = Make("Target", 0, -2, 0);
		target.transform.Rotate(90, 0, 0);
		target.transform.localScale = new Vector3(3, 1, 1);
		target.AddComponent<Collider>();
		global.Target = target.AddComponent<TargetAI>();
		GameObject lufi = Make("Lufi", 0, -1.5f, 0);
		lufi.transform.parent = target.transform;
		lufi.AddComponent<LufiController>();
		GameObject left = Make("LeftPaddle", -6, -6, 0);
		left.transform.localScale = new Vector3(2, 0.5f, 1);
		left.AddComponent<Collider>();
		left.AddComponent<LeftController>();
		GameObject right = Make("RightPaddle", 6, -6, 0);
		right.transform.localScale = new Vector3(2, 0.5f, 1);
		right.AddComponent<Collider>();
		right.AddComponent<RightController>();
		GameObject emitter = Make("Emitter", 0, -9, 0);
		emitter.AddComponent<ParticleSystem>();
		emitter.AddComponent<EmitterScript>();
		GameObject sound = Make("Sound", 0, 0, 0);
		sound.AddComponent<AudioSource>();
		GameObject background = Make("Background", 0, 0, 10);
		background.AddComponent<Renderer>().material.mainTexture = new Texture { name = "Background" };
		background.AddComponent<UVShifterScript>();

		GameObject plus5 = Prefab("Plus5");
		plus5.AddComponent<Animation>();
		plus5.AddComponent<PointScript>();
		GameObject plus10 = Prefab("Plus10");
		plus10.AddComponent<Animation>();
		plus10.AddComponent<PointScript>();
		GameObject kaboom = Prefab("Kaboom");
		kaboom.AddComponent<Animation>();
		kaboom.AddComponent<KaboomScript>();
		System.Func<string, int, GameObject> item = (name, type) => {
			GameObject o = Prefab(name);
			o.AddComponent<Rigidbody>();
			o.AddComponent<Collider>();
			o.AddComponent<Animation>();
			FallingEntityScript1 script = o.AddComponent<FallingEntityScript1>();
			script.whatType = type;
			script.Target = target;
			script.CounterObject = counterText;
			script.FeatureScript = features;
			script.ControlScript = global;
			script.Plus5 = plus5;
			script.Plus10 = plus10;
			script.Kaboom = kaboom;
			script.Lufi = lufi;
			script.Emitter = emitter;
			script.SoundObject = sound;
			return o;
		};
		EntityControllerScript spawner = Make("Spawner", 0, 12, 0).AddComponent<EntityControllerScript>();
		spawner.timer = timerScript;
		spawner.FeatureScript = features;
		spawner.Target = target;
		spawner.Object1 = item("Object1", 1);
		spawner.Object2 = item("Object2", 1);
		spawner.Object3 = item("Object3", 1);
		spawner.Object4 = item("Object4", 2);
		spawner.Object5 = item("Object5", 2);
		spawner.Object6 = item("Object6", 3);
		spawner.Extra1 = item("Extra1", 1);
		spawner.Extra2 = item("Extra2", 1);
		spawner.Extra3 = item("Extra3", 1);
		spawner.Extra4 = item("Extra4", 1);
		spawner.Extra5 = item("Extra5", 1);
		spawner.Extra6 = item("Extra6", 1);
		spawner.Extra7 = item("Extra7", 1);
		spawner.RubikKocka = item("RubikKocka", 0);
	}
}

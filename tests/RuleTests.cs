/*
 * Checks rules that play depends on, each from a fresh round at level 2. They cover spawn
 * intervals per stage and feature, when Extra7 and the joker may spawn, which paddle claims a
 * touch, and how a joker leaving upward restores time and control. Values are forced directly on
 * scene components between frames and read back after later frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that play rests on, where a fault would hide.
/// </summary>
public class RuleTests {
	[Theory]
	[InlineData(1, 0, 1f, 15f, 40f)]
	[InlineData(2, 0, 2f, 6f, 8f)]
	[InlineData(3, 0, 5f, 3f, 2f)]
	[InlineData(3, FeatureType.HalfSpawn, 0.5f, 3f, 2f)]
	public void StageAndHalfSpawnSetTheSpawnIntervals (int stage, int feature, float first, float second, float third) {
		// One frame starts the round, the stage and feature are then forced, and a second frame
		// lets the spawner pick them up. Stages 1 to 3 give intervals 1/15/40, 2/6/8 and 5/3/2,
		// and HalfSpawn at stage 3 changes only the first, from 5 to 0.5.
		Play.Start(2);
		Engine.Frame();
		Play.Get<TimerScript>("Timer").Stage = stage;
		Play.Get<FeatureControllerScript>("FeatureController").feature = feature;
		Engine.Frame();
		EntityControllerScript spawner = Play.Get<EntityControllerScript>("Spawner");
		Assert.Equal(new[] { first, second, third }, new[] { spawner.timeBetweenSpawns, spawner.timeBetweenSpawns2, spawner.timeBetweenSpawns3 });
	}

	[Fact]
	public void Extra7AndTheJokerComeOnlyPastStageOne () {
		Play.Start(2);
		FeatureControllerScript features = Play.Get<FeatureControllerScript>("FeatureController");
		// A 1000 s HalfSpawn stays on throughout. The first 900 frames at stage 1 must spawn no
		// Extra7 and no joker, and the next 900 at stage 2 must spawn both.
		features.FeatureTime = 1000;
		features.feature = FeatureType.HalfSpawn;
		var names = new HashSet<string>();
		for (int i = 0; i < 30 * 60; i++) {
			if (i == 15 * 60) {
				Assert.DoesNotContain("Extra7(Clone)", names);
				Assert.DoesNotContain("RubikKocka(Clone)", names);
				Play.Get<TimerScript>("Timer").Stage = 2;
			}
			Engine.Frame();
			Engine.Scene.ForEach(o => names.Add(o.name));
		}
		Assert.Contains("Extra7(Clone)", names);
		Assert.Contains("RubikKocka(Clone)", names);
	}

	[Fact]
	public void PaddleClaimsOnlyInItsBoxAndTheRightRefusesTheLeftsFinger () {
		Play.Start(2);
		Engine.Frame();
		// Touches are offset in pixels from the left paddle's screen point, with the right paddle
		// moved to (-5, -6). +190/+10 goes to neither paddle, so the global controller gets it;
		// +210/-10 goes to the right; +190/-10 goes to the left and not also to the right.
		GameObject.Find("RightPaddle").transform.position = new Vector3(-5, -6, 0);
		Vector3 left = Camera.main.WorldToScreenPoint(GameObject.Find("LeftPaddle").transform.position);
		Play.Touch(2, TouchPhase.Began, left.x + 190, left.y + 10);
		Assert.Equal((-1, -1, 2), (LeftController.storedFinger, RightController.storedFinger, GlobalControllerScript.storedFinger));
		Play.Touch(2, TouchPhase.Ended, left.x + 190, left.y + 10);
		Play.Touch(3, TouchPhase.Began, left.x + 210, left.y - 10);
		Assert.Equal((-1, 3, -1), (LeftController.storedFinger, RightController.storedFinger, GlobalControllerScript.storedFinger));
		Play.Touch(3, TouchPhase.Ended, left.x + 210, left.y - 10);
		Play.Touch(4, TouchPhase.Began, left.x + 190, left.y - 10);
		Assert.Equal((4, -1, -1), (LeftController.storedFinger, RightController.storedFinger, GlobalControllerScript.storedFinger));
	}

	[Fact]
	public void CaughtJokerRisingPastFifteenLeavesAndGivesBackTimeAndControl () {
		Play.Start(2);
		GlobalControllerScript global = Play.Get<GlobalControllerScript>("GlobalController");
		GameObject joker = Play.Drop("RubikKocka", GameObject.Find("Target").transform.position);
		Play.Wait(0.1f);
		// Control and time are taken away by hand, so their return can only come from the joker
		// rising above y 15 and being removed within 0.1 s.
		global.CanControl = false;
		Time.timeScale = 0.5f;
		joker.transform.position = new Vector3(0, 16, 0);
		Play.Wait(0.1f);
		Assert.DoesNotContain(joker, Engine.Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.True(global.CanControl);
	}
}

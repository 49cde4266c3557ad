/*
 * Plays each scene of the game through the Play helper, which starts a level with random seed 1
 * and advances 60 frames per simulated second. Each test then drives Input and checks scene
 * objects, textures, level indices and global Time settings. Levels run in play order: 0 is the
 * warning, 1 the menu, 2 the round, and 3 and 4 are loaded by menu choices. Waits become frame
 * counts, so Wait(4.9f) is 294 frames. Play turns off parallel runs, because the tests share
 * static Input, Time and finger-claim state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, in the order it is played.
/// </summary>
public class GameTests {
	[Fact]
	public void WarningFadesAfterFiveSecondsAndLoadsTheMenuAfterEight () {
		Play.Start(0);
		CameraFade fade = Play.Get<CameraFade>("Main Camera");
		// 294 frames is just short of 5 s, so the overlay is still clear; 60 more frames reach 5.9
		// s, where its alpha lies between 0.1 and 0.3.
		Play.Wait(4.9f);
		Assert.Equal(0, fade.m_CurrentScreenOverlayColor.a);
		Play.Wait(1);
		Assert.InRange(fade.m_CurrentScreenOverlayColor.a, 0.1f, 0.3f);
		// At 7.9 s the warning level is still loaded; 12 more frames reach 8.1 s, past the load of
		// level 1.
		Play.Wait(2);
		Assert.Equal(0, Application.loadedLevel);
		Play.Wait(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonPlaysShowsDownCallsItsActionAndShowsUp () {
		Play.Start(1);
		Renderer credits = Play.Get<Renderer>("Credits");
		// Hovering over the Credits button with no press starts its animation. Pressing swaps in
		// the CreditsDown texture, and releasing restores CreditsUp before its action loads level
		// 4 within a second.
		Input.mousePosition = new Vector3(640, 235, 0);
		Play.Wait(0.1f);
		Assert.True(credits.animation.isPlaying);
		Input.mouseHeld = true;
		Play.Wait(0.1f);
		Assert.Equal("CreditsDown", credits.material.mainTexture.name);
		Input.mouseHeld = false;
		Play.Wait(0.1f);
		Assert.Equal("CreditsUp", credits.material.mainTexture.name);
		Play.Wait(1);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PlayTakesANameSavesItAndLoadsTheGame () {
		Play.Start(1);
		// A click at (640, 485) hits the Play button; after release the name prompt and its window
		// show, and the text begins with the fixed PlayerName prefix.
		Input.mousePosition = new Vector3(640, 485, 0);
		Input.mouseHeld = true;
		Play.Wait(0.1f);
		Input.mouseHeld = false;
		GUIText text = Play.Get<GUIText>("InputText");
		Assert.True(text.enabled);
		Assert.True(Play.Get<Renderer>("Window").enabled);
		Assert.Equal("PlayerName", text.text);
		// Typed characters are appended in one frame and \b deletes the last one, so Bobb\b leaves
		// Bob.
		Input.inputString = "Bobb\b";
		Engine.Frame();
		Assert.Equal("PlayerNameBob", text.text);
		// Enter saves the whole text, prefix included, under PlayerNameUnique and starts a fade;
		// level 2 loads between 0.5 and 1.1 s later.
		Input.inputString = "\n";
		Play.Wait(0.5f);
		Assert.Equal("PlayerNameBob", PlayerPrefs.GetString("PlayerNameUnique"));
		Assert.True(Play.Get<CameraFade>("Main Camera").m_CurrentScreenOverlayColor.a > 0);
		Assert.Equal(1, Application.loadedLevel);
		Play.Wait(0.6f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void HighScoreLoadsLevelThreeAndALaterChoiceIsIgnored () {
		Play.Start(1);
		// One frame starts the menu before two choices arrive in the same frame. Only the first,
		// HighScore, takes effect, loading level 3 between 0.9 and 1.1 s later.
		Engine.Frame();
		Play.Get<MenuScript>("Menu").HighScore();
		Play.Get<MenuScript>("Menu").Credits();
		Play.Wait(0.9f);
		Assert.Equal(1, Application.loadedLevel);
		Play.Wait(0.2f);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void EscapeQuits () {
		Play.Start(1);
		// Escape held down for a single frame is enough to quit.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void TimerCountsDownInThreeStagesAndEndsTheRound () {
		Play.Start(2);
		TimerScript timer = Play.Get<TimerScript>("Timer");
		GlobalControllerScript global = Play.Get<GlobalControllerScript>("GlobalController");
		// At 39.5 s the plane is done, the display reads 80 and stage 1 is still on. The stage is
		// 2 by 40.5 s and 3 by 80.5 s, with time not yet up. By 120.5 s the display reads 0 and
		// the round is flagged both over and falling.
		Play.Wait(39.5f);
		Assert.Equal(1, Play.Get<RepuloScript1>("Repulo").DoneTime);
		Assert.Equal("80", timer.guiText.text);
		Assert.Equal(1, timer.Stage);
		Play.Wait(1);
		Assert.Equal(2, timer.Stage);
		Play.Wait(40);
		Assert.Equal(3, timer.Stage);
		Assert.False(global.TimeIsUp);
		Play.Wait(40);
		Assert.Equal("0", timer.guiText.text);
		Assert.True(global.TimeIsUp);
		Assert.True(global.isFalling);
	}

	[Fact]
	public void PlaneFliesItsPathThenHidesAndParks () {
		Play.Start(2);
		Transform plane = GameObject.Find("Repulo").transform;
		// After 1 s the plane is visible and 11.5 to 12 units from (-50, 10, 14). By 9 s it is
		// hidden, parked exactly at that point and marked done.
		Play.Wait(1);
		Assert.True(plane.renderer.enabled);
		Assert.InRange(Vector3.Distance(plane.position, new Vector3(-50, 10, 14)), 11.5f, 12f);
		Play.Wait(8);
		Assert.False(plane.renderer.enabled);
		Assert.Equal("(-50.0, 10.0, 14.0)", plane.position.ToString());
		Assert.Equal(1, plane.GetComponent<RepuloScript1>().DoneTime);
	}

	[Fact]
	public void SpawnerDropsARotatedCloneFromAWholeXInTheRange () {
		Play.Start(2);
		Transform spawner = GameObject.Find("Spawner").transform;
		// Collects the spawner's x over 66 frames. With seed 1 it visits 15 distinct whole values,
		// and within -7..7 that means every integer in the range.
		var xs = new HashSet<float>();
		for (int i = 0; i < 66; i++) {
			Engine.Frame();
			xs.Add(spawner.position.x);
		}
		// The clone's name must come from Object1 to Object3 or Extra1 to Extra6. A w other than 1
		// shows it was spawned at a rotation other than identity.
		GameObject clone = Engine.Scene.Find(o => o.GetComponent<FallingEntityScript1>() != null);
		Assert.Matches(@"^(Object[1-3]|Extra[1-6])\(Clone\)$", clone.name);
		Assert.True(clone.GetComponent<FallingEntityScript1>().isClone);
		Assert.NotEqual(1, clone.transform.rotation.w);
		Assert.Equal(15, xs.Count);
		Assert.All(xs, x => Assert.True(x == (int)x && x >= -7 && x <= 7));
	}

	[Theory]
	[InlineData("Object1", 72, "Plus5(Clone)", 100)]
	[InlineData("Object4", 73, "Plus10(Clone)", 100)]
	[InlineData("Object6", 53, "Kaboom(Clone)", 80)]
	public void CaughtItemShrinksAwayAndScores (string prefab, int score, string popup, int health) {
		Play.Start(2);
		Engine.Frame();
		// Each case starts the counter at 67, so the expected scores are +5 for Object1, +6 for
		// Object4 and -14 for Object6. Only Object6 costs health, taking it from 100 down to 80.
		Play.Get<CounterScript>("Counter").Count = 67;
		// Dropped on the Target's position, the item is caught and removed within 12 frames. Its
		// popup outlives it but is gone one second later.
		GameObject item = Play.Drop(prefab, GameObject.Find("Target").transform.position);
		Play.Wait(0.2f);
		Assert.DoesNotContain(item, Engine.Scene);
		Assert.Equal(score.ToString(), Play.Get<GUIText>("Counter").text);
		Assert.Equal(health, Play.Get<LufiController>("Lufi").Health);
		Assert.NotNull(GameObject.Find(popup));
		Play.Wait(1);
		Assert.Null(GameObject.Find(popup));
	}

	[Fact]
	public void MissedItemFiresTheEmitterAtHalfItsXWithoutScoring () {
		Play.Start(2);
		// Dropped at (6, -14, 0.8), the item reaches z below 0.6 within 0.1 s and is gone by 0.6
		// s. It fires the emitter at x 3, half of 6, and leaves the score at 0.
		GameObject item = Play.Drop("Object1", new Vector3(6, -14, 0.8f));
		Play.Wait(0.1f);
		Assert.True(item.transform.position.z < 0.6f);
		Play.Wait(0.5f);
		Assert.DoesNotContain(item, Engine.Scene);
		Assert.Equal(3, GameObject.Find("Emitter").transform.position.x);
		Assert.True(Play.Get<ParticleSystem>("Emitter").isPlaying);
		Assert.Equal("0", Play.Get<GUIText>("Counter").text);
	}

	[Fact]
	public void CaughtJokerPlaysThenLeavesAndStartsSlowMotionForItsTime () {
		Play.Start(2);
		// Disabling the spawner keeps other items from falling while the joker is timed.
		Play.Get<EntityControllerScript>("Spawner").enabled = false;
		FeatureControllerScript features = Play.Get<FeatureControllerScript>("FeatureController");
		Renderer plane = Play.Get<Renderer>("SlowMoPlane");
		// The caught joker animates at 0.5 s and is gone by 1.1 s, when slow motion sets timeScale
		// to 0.5 and fixedDeltaTime to 0.01. The SlowMoPlane overlay starts between 0.8 and 0.9
		// alpha and fades to 0 within 1.6 s. After 19 s more, feature 0, timeScale 1 and
		// fixedDeltaTime 0.02 are back.
		GameObject joker = Play.Drop("RubikKocka", GameObject.Find("Target").transform.position);
		Play.Wait(0.5f);
		Assert.True(joker.animation.isPlaying);
		Play.Wait(0.6f);
		Assert.DoesNotContain(joker, Engine.Scene);
		Assert.Equal(FeatureType.SlowMotion, features.feature);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0.01f, Time.fixedDeltaTime);
		Assert.InRange(plane.material.color.a, 0.8f, 0.9f);
		Play.Wait(1.6f);
		Assert.Equal(0, plane.material.color.a, 0.01f);
		Play.Wait(19);
		Assert.Equal(0, features.feature);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
		// A short feature ends while the joker shrinks away; the joker must not push another.
		features.FeatureTime = 0.01f;
		joker = Play.Drop("RubikKocka", GameObject.Find("Target").transform.position);
		// Frames run for however long the joker takes to leave, so the check covers its whole
		// exit.
		while (Engine.Scene.Contains(joker))
			Engine.Frame();
		Assert.Equal(0, features.feature);
	}

	[Fact]
	public void TargetDriftsWithinItsBoundsTellsLufiAndFallsWhenTimeIsUp () {
		Play.Start(2);
		Play.Get<TimerScript>("Timer").TimeLimit = 40;
		Play.Get<EntityControllerScript>("Spawner").enabled = false;
		TargetAI target = Play.Get<TargetAI>("Target");
		LufiController lufi = Play.Get<LufiController>("Lufi");
		// The extremes start at (0, -2) and only widen. Over 2280 frames (38 s) the target must
		// reach x -5 and 5 and y -3.5 and -0.5, each within 0.02.
		float minX = 0, maxX = 0, minY = -2, maxY = -2;
		for (int i = 0; i < 38 * 60; i++) {
			Engine.Frame();
			minX = System.Math.Min(minX, target.transform.position.x);
			maxX = System.Math.Max(maxX, target.transform.position.x);
			minY = System.Math.Min(minY, target.transform.position.y);
			maxY = System.Math.Max(maxY, target.transform.position.y);
		}
		Assert.InRange(minX, -5.02f, -4.98f);
		Assert.InRange(maxX, 4.98f, 5.02f);
		Assert.InRange(minY, -3.52f, -3.48f);
		Assert.InRange(maxY, -0.52f, -0.48f);
		// Lufi holds the same direction the target reports, with both changed and stopped set.
		Assert.Equal(target.getDirection(), lufi.direction);
		Assert.True(lufi.changed && lufi.stopped);
		// After 1.1 s more, 39.1 s in under the 40 s limit, the target's y is taken; over the next
		// 0.5 s it falls 3 units, within 0.01.
		Play.Wait(1.1f);
		float y = target.transform.position.y;
		Play.Wait(0.5f);
		Assert.Equal(y - 3, target.transform.position.y, 0.01f);
	}

	[Fact]
	public void TouchIsHeldByThePaddleItBeginsUnderElseByTheGlobalController () {
		Play.Start(2);
		Engine.Frame();
		Transform left = GameObject.Find("LeftPaddle").transform, right = GameObject.Find("RightPaddle").transform;
		// Finger 3 begins over the left paddle, so that paddle alone holds it. Moving to x 520
		// drags the paddle to 500–525 on screen, and ending the touch frees it.
		Play.Touch(3, TouchPhase.Began, 420, 100);
		Assert.Equal(3, LeftController.storedFinger);
		Assert.Equal(-1, GlobalControllerScript.storedFinger);
		Play.Touch(3, TouchPhase.Moved, 520, 100);
		Assert.InRange(Camera.main.WorldToScreenPoint(left.position).x, 500, 525);
		Play.Touch(3, TouchPhase.Ended, 520, 100);
		Assert.Equal(-1, LeftController.storedFinger);
		// Finger 1 begins away from both paddles, so the global controller holds it. A 60-pixel
		// delta moves both paddles 3 world units right, and cancelling frees the finger just as
		// ending does.
		Play.Touch(1, TouchPhase.Began, 640, 600);
		Assert.Equal(1, GlobalControllerScript.storedFinger);
		float leftX = left.position.x, rightX = right.position.x;
		Play.Touch(1, TouchPhase.Moved, 700, 600, 60);
		Assert.Equal(leftX + 3, left.position.x, 0.001f);
		Assert.Equal(rightX + 3, right.position.x, 0.001f);
		Play.Touch(1, TouchPhase.Canceled, 700, 600);
		Assert.Equal(-1, GlobalControllerScript.storedFinger);
	}

	[Fact]
	public void BackgroundShowsOneQuarterAndMovesRoundTheSheet () {
		Play.Start(2);
		Material material = Play.Get<Renderer>("Background").material;
		var offsets = new List<(float, float)>();
		// Records each new offset over 60 frames. A scale of 0.5 shows one quarter of the sheet,
		// and the offsets visit the four quarters in order and return to (0, 0) within one second.
		for (int i = 0; i < 60; i++) {
			Engine.Frame();
			var offset = (material.mainTextureOffset.x, material.mainTextureOffset.y);
			if (offsets.Count == 0 || offsets[offsets.Count - 1] != offset)
				offsets.Add(offset);
		}
		Assert.Equal((0.5f, 0.5f), (material.mainTextureScale.x, material.mainTextureScale.y));
		Assert.Equal(new List<(float, float)> { (0, 0), (0.5f, 0), (0, 0.5f), (0.5f, 0.5f), (0, 0) }, offsets);
	}
}

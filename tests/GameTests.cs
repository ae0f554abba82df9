/*
 * Tests play the game's scenes through Engine the way a player would. Each test loads a scene,
 * runs frames, taps or drags, then checks the objects it can find, their text, Time.timeScale,
 * PlayerPrefs, audio and printed output. Tests share static state: Time.timeScale,
 * GameManeger.levelNo, PlayerPrefs, Console.Out and Engine.Scenes. Parallel runs are turned off
 * for that reason, and the helpers reset what the next load depends on. Scene indices follow from
 * the asserts: 0 is MainScreen, 1 is level selection, and 2 is the Scene_001 that Play loads.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each part of the game played through the scenes as the player builds them, then the rules it rests on.
public class GameTests {

	/// <summary>
	/// Runs once, before any test uses the class, so every test finds the scenes registered.
	/// </summary>
	static GameTests () {
		Scenes.Add();
	}

	/// <summary>
	/// Level complete, game over and pause all leave timeScale at 0, so each load restores it to 1
	/// before the first frame.
	/// </summary>
	static void Load (string scene) {
		Time.timeScale = 1;
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	/// <summary>
	/// levelNo is set before loading, so the loaded scene is built for that level.
	/// </summary>
	static void Play (int level) {
		GameManeger.levelNo = level;
		Load("Scene_001");
	}

	/// <summary>
	/// Counts 60 frames per second of wait: Wait(2) runs 120 frames and Wait(4) runs 240.
	/// </summary>
	static void Wait (float seconds) {
		for (int i = 0; i < seconds * 60; i++)
			Engine.Frame();
	}

	/// <summary>
	/// A refused tap fails the test here, with the object's name as the message. Tests that expect
	/// a refusal call Engine.Tap directly.
	/// </summary>
	static void Tap (string name) {
		Assert.True(Engine.Tap(name), name);
		Engine.Frame();
	}

	/// <summary>
	/// Relies on the implicit bool of a Unity object. GameObject.Find returns null for missing or
	/// inactive objects, so "hidden" and "absent" read the same.
	/// </summary>
	static bool Shows (string name) {
		return GameObject.Find(name);
	}

	static string Text (string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// Counts only the direct children of parent that are active in the hierarchy, not deeper
	/// descendants.
	/// </summary>
	static int Active (string parent) {
		return GameObject.Find(parent).transform.Cast<Transform>().Count(t => t.gameObject.activeInHierarchy);
	}

	// Drags the view from where it points onto the object, as a player reading `show` would.
	static void AimAt (string name) {
		// Takes yaw and pitch from the origin to the object, so the player is treated as standing
		// at the origin. The drag uses 10 units per degree. Example: an object at (1, 0, 1) gives
		// a yaw of 45, so with view.y at 0 the drag's x is 450.
		Vector3 p = GameObject.Find(name).transform.position, view = GameObject.Find("Player").transform.eulerAngles;
		float yaw = MathF.Atan2(p.x, p.z) * Mathf.Rad2Deg, up = MathF.Atan2(p.y, MathF.Sqrt(p.x * p.x + p.z * p.z)) * Mathf.Rad2Deg;
		Engine.Drag(new Vector2((yaw - view.y) * 10, (up + view.x) * 10));
		Engine.Frame();
	}

	/// <summary>
	/// Swaps Console.Out for a buffer while the action runs, so the test can read what the game
	/// printed.
	/// </summary>
	static string Printed (Action action) {
		TextWriter was = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		action();
		Console.SetOut(was);
		return printed.ToString();
	}

	[Fact]
	public void IntroHidesAndItsMusicKeepsPlayingAcrossLoads () {
		// iterator is static and keeps its value across tests, so it is reset before MainScreen
		// loads.
		LoadingTimer.iterator = 0;
		Load("MainScreen");
		Assert.True(Shows("intro"));
		Wait(4);
		Assert.False(Shows("intro"));
		Assert.True(GameObject.Find("BgSound").audio.isPlaying && GameObject.Find("planeSound").audio.isPlaying);
		Assert.Equal(GameObject.Find("BgSound").audio.volume, MainMenu.volumeVal);
		Tap("playButton");
		Tap("backBtn");
		Engine.Frame();
		Assert.False(Shows("intro"));
		// Exactly one playing BgSound must exist after the scene is reloaded.
		Assert.Single(GameObject.FindObjectsOfType<AudioSource>(), a => a.name == "BgSound" && a.isPlaying);
	}

	[Fact]
	public void MainMenuOpensLinksAsksSignInAndPlays () {
		Load("MainScreen");
		string printed = Printed(() => { Tap("moreButton"); Tap("rateUsButton"); Tap("gameCenterButton"); });
		Assert.Contains("open " + AdNetworkID_Android.MORE_APPS_URL, printed);
		Assert.Contains("open " + AdNetworkID_Android.Rate_US_URL, printed);
		Assert.Contains("nobody is signed in", printed);
		Tap("playButton");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shows("levelOne") && Shows("backBtn"));
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsOnly () {
		// Level two is unlocked and level three is locked, so each shows its matching open or
		// locked button.
		PlayerPrefs.SetInt("LevelTwo", 1);
		PlayerPrefs.SetInt("LevelThree", 0);
		Load("LevelSelection");
		Assert.True(Shows("levelTwo") && Shows("lockedThree"));
		Assert.False(Shows("lockedTwo") || Shows("levelThree"));
		// The locked level's tap must be refused, so Engine.Tap is called directly rather than
		// through Tap.
		Assert.False(Engine.Tap("levelThree"));
		Tap("levelTwo");
		Assert.Equal(2, GameManeger.levelNo);
		Assert.Equal(2, Application.loadedLevel);
		Load("LevelSelection");
		Tap("backBtn");
		Assert.Equal(0, Application.loadedLevel);
	}

	// Levels 1-5: the enemies and target, at most 7 at first; completing unlocks the next level
	// (level 5 rewrites its own key), pause is refused, and nLRetryBtn replays the level.
	[Theory]
	[InlineData(1, 2, "LevelTwo")]
	[InlineData(2, 5, "LevelThree")]
	[InlineData(3, 12, "LevelFour")]
	[InlineData(4, 15, "LevelFive")]
	[InlineData(5, 20, "LevelFive")]
	public void LevelSetsUpItsEnemiesAndCompletesAtItsTarget (int level, int target, string unlocks) {
		// Clearing the key first means the assert at the end proves that completing the level
		// wrote it.
		PlayerPrefs.SetInt(unlocks, 0);
		Play(level);
		Assert.Equal(target.ToString(), Text("planesToHit"));
		// Math.Min(target, 7): level 1 shows both of its 2 planes at first, and level 3 shows 7 of
		// its 12.
		Assert.Equal(Math.Min(target, 7), Active("Planes"));
		Wait(25.1f);
		Assert.Equal(target, Active("Planes"));
		// Sets the hit count directly to reach the target instead of shooting every plane.
		Hit_Body.enemyHitCount = target;
		Wait(1.6f);
		Assert.True(Shows("levelComp"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt(unlocks));
		// Tap only asserts that the tap was accepted; the pause dialog still must not appear.
		Tap("pauseButton");
		Assert.False(Shows("pauseDialog"));
		Tap("nLRetryBtn");
		Assert.Equal("0", Text("planesHitted"));
		Assert.Equal(level, GameManeger.levelNo);
		Assert.False(Shows("levelComp"));
	}

	// A helicopter among the planes counts once on level 5, so all 20 of its target show.
	[Fact]
	public void LevelFiveCountsHelicoptersAmongThePlanesOnce () {
		// Wraps scene 2's build: the original build runs, then the last non-helicopter child of
		// Planes is given Planes as its parent again.
		var scene = Engine.Scenes[2];
		Engine.Scenes[2] = (scene.name, () => {
			scene.build();
			Transform planes = GameObject.Find("Planes").transform;
			planes.Cast<Transform>().Last(t => t.tag != "HelicopterTag").parent = planes;
		});
		try {
			Play(5);
			Wait(25.1f);
			Assert.Equal(20, Active("Planes"));
		}
		finally {
			// Puts the original scene back even when an assert fails, so later tests see the
			// unchanged scene.
			Engine.Scenes[2] = scene;
		}
	}

	[Fact]
	public void ShotAlongTheViewHitsAPlaneOnceAndEmptySkyNothing () {
		Play(1);
		// Aims away from the planes, so the first shot must hit nothing.
		Engine.Drag(new Vector2(0, -300));
		Tap("fireButton");
		Assert.Equal("0", Text("planesHitted"));
		AimAt("plane1");
		Tap("fireButton");
		Assert.Equal("1", Text("planesHitted"));
		Assert.False(Shows("plane1"));
		// plane1 is gone after the hit, so the same shot cannot count it a second time.
		Tap("fireButton");
		Assert.Equal("1", Text("planesHitted"));
	}

	[Fact]
	public void HittingTheTargetOpensLevelCompleteAndTheNextLevel () {
		PlayerPrefs.SetInt("LevelTwo", 0);
		Play(1);
		AimAt("plane1");
		Tap("fireButton");
		AimAt("plane2");
		Tap("fireButton");
		Wait(1.6f);
		Assert.True(Shows("levelComp"));
		Tap("nLnextLevelBtn");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shows("levelTwo"));
	}

	[Fact]
	public void HelicopterShotsEmptyTheBarIntoGameOver () {
		Play(3);
		Wait(28);
		float scale = GameObject.Find("cubeRed").transform.localScale.x;
		Assert.InRange(scale, 0, 0.95f);
		Wait(12);
		Assert.True(Shows("gameOver"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameObject.Find("GameManeger").audio.isPlaying);
		Assert.False(GameObject.Find("FPSCamera").audio.isPlaying);
		Tap("gORetryBtn");
		Assert.Equal(3, GameManeger.levelNo);
		Assert.False(Shows("gameOver"));
		Assert.Equal(1, GameObject.Find("cubeRed").transform.localScale.x);
	}

	// SetScaleX takes each value once and ends the game only below zero.
	[Fact]
	public void BarEndsTheGameOnlyBelowZero () {
		Play(1);
		// Each value is held for two frames. Taken once each, the bar goes 1 − 0.5 − 0 − 0.5 = 0,
		// which is not game over. Taking a value twice would have pushed the bar below zero
		// earlier.
		foreach (float shot in new[] { 0.5f, 0, 0.5f })
			for (int i = 0; i < 2; i++) {
				heliFiring.hitCountVal = shot;
				Engine.Frame();
			}
		Wait(2);
		Assert.Equal(0, GameObject.Find("cubeRed").transform.localScale.x);
		Assert.False(Shows("gameOver"));
		// 0.1 takes the bar from 0 to −0.1, which is below zero, so the game ends.
		heliFiring.hitCountVal = 0.1f;
		Wait(1.6f);
		Assert.True(Shows("gameOver"));
		Tap("gOHomeBtn");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ZoomCyclesScopeInCloserAndOut () {
		Play(1);
		Camera camera = GameObject.Find("FPSCamera").GetComponent<Camera>();
		Tap("zoomButton");
		Assert.True(Shows("ScopeImage"));
		Assert.Equal(30, camera.fieldOfView);
		Tap("zoomButton");
		Assert.Equal(20, camera.fieldOfView);
		Tap("zoomButton");
		Assert.False(Shows("ScopeImage"));
		Assert.Equal(60, camera.fieldOfView);
		// The cycle is back at 30 here. Finding 30 again after pausing and resuming shows that
		// pause reset the cycle, since a further step would have given 20.
		Tap("zoomButton");
		Tap("pauseButton");
		Tap("pauseButton");
		Tap("zoomButton");
		Assert.True(Shows("ScopeImage"));
		Assert.Equal(30, camera.fieldOfView);
	}

	[Fact]
	public void PauseFreezesAndResumesRetriesOrGoesHome () {
		Play(1);
		Tap("pauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("pauseDialog"));
		Assert.False(Shows("fireButton") || Shows("zoomButton") || Shows("timerDialog"));
		Assert.False(GameObject.Find("FPSCamera").audio.isPlaying);
		Tap("resumeButtom");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("fireButton") && GameObject.Find("FPSCamera").audio.isPlaying);
		// A second tap on the pause button closes the dialog, so the button toggles pause.
		Tap("pauseButton");
		Tap("pauseButton");
		Assert.False(Shows("pauseDialog"));
		Tap("pauseButton");
		Tap("retryButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("pauseDialog"));
		Tap("pauseButton");
		Tap("homeButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MoversFollowTheirPaths () {
		Load("MainScreen");
		float arrow = GameObject.Find("arrow").transform.position.y;
		Wait(1);
		Assert.InRange(GameObject.Find("arrow").transform.position.y, arrow + 0.1f, 8);
		Play(1);
		Transform plane = GameObject.Find("plane1").transform, soldier = GameObject.Find("soldier").transform;
		Vector3 planeWas = plane.position, soldierWas = soldier.position;
		float rotor = GameObject.Find("helicopter_crashed").transform.Cast<Transform>().First().eulerAngles.y;
		Wait(1);
		Vector3 moved = plane.position - planeWas;
		// The plane's yaw must match the direction it moved, compared to one decimal place.
		Assert.Equal(MathF.Atan2(moved.x, moved.z) * Mathf.Rad2Deg, plane.eulerAngles.y, 1);
		Assert.NotEqual(soldierWas, soldier.position);
		// The first child of helicopter_crashed turns −100 degrees over the 60 frames of Wait(1).
		Assert.Equal(rotor - 100, GameObject.Find("helicopter_crashed").transform.Cast<Transform>().First().eulerAngles.y, 1);
	}

	[Fact]
	public void SoldierFiresAndTheBloodFlashes () {
		Play(1);
		Wait(1.6f);
		Assert.True(Shows("fireParticle(Clone)"));
		Assert.False(Shows("bloodImage"));
		Wait(1.5f);
		Assert.True(Shows("bloodImage"));
		Wait(2);
		Assert.False(Shows("bloodImage"));
	}

	[Fact]
	public void HealthDrainsAPointAFrameDownToZero () {
		Play(1);
		PlayerHealth2 health = GameObject.Find("Player").GetComponent<PlayerHealth2>();
		// One frame has already run during Load, so health reads 99 rather than 100.
		Assert.Equal(99, health.curHealth);
		Engine.Frame();
		Assert.Equal(98, health.curHealth);
		// Screen.width / 4 is integer division before scaling. Example: a width of 1024 gives 256
		// × 0.98 = 250.88.
		Assert.Equal(Screen.width / 4 * 0.98f, health.healthBarLength, 3);
		Wait(2);
		// After 120 more frames the health has stopped at zero rather than going negative.
		Assert.Equal(0, health.curHealth);
		Assert.Equal(0, health.healthBarLength);
	}
}

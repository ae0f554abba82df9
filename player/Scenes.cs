// Builds the three scenes in code, in place of the Unity scene files, which are not written.
// Objects are named as the fields that hold them, so that a typed `tap NAME` reaches them.
using UnityEngine;

/// <summary>
/// Each Build method creates one scene's objects and sets their fields directly. Engine.Frame runs
/// it after killing the previous scene's objects, so only objects marked with DontDestroyOnLoad
/// carry over between scenes.
/// </summary>
public static class Scenes {

	// The build list, in order.
	public static void Add () {
		// A scene's place in Engine.Scenes is its level number: MainScreen 0, LevelSelection 1,
		// Scene_001 2. LoadLevel by name looks the name up here, and an unlisted name gives -1,
		// which loads nothing, so Add must run before the first load.
		Engine.Scenes.Add(("MainScreen", BuildMainScreen));
		Engine.Scenes.Add(("LevelSelection", BuildLevelSelection));
		Engine.Scenes.Add(("Scene_001", BuildScene_001));
	}

	/// <summary>
	/// The position is a world position, set before parenting, and every child made in this class
	/// sits at the origin. A null parent leaves the object at the root.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A typed tap sends OnMouseDown to the first active object with this name, and DialogButton
	/// turns that into its click event, so button names must be unique among active objects.
	/// </summary>
	static GameObject Button (string name, GameObject parent) {
		GameObject go = Obj(name, parent);
		go.AddComponent<DialogButton>();
		return go;
	}

	static GameObject Text (string name) {
		GameObject go = Obj(name);
		go.AddComponent<TextMesh>();
		return go;
	}

	/// <summary>
	/// A hidden object and everything under it get no Awake, Start or Update and cannot be tapped.
	/// Their Invoke calls wait until the object is active again.
	/// </summary>
	static GameObject Hidden (GameObject go) {
		go.SetActive(false);
		return go;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static void Rotors (GameObject helicopter) {
		helicopterRotation rotation = helicopter.AddComponent<helicopterRotation>();
		rotation.heliWings = Obj("heliWings", helicopter).transform;
		rotation.rareWings = Obj("rareWings", helicopter).transform;
		rotation.Myself = helicopter.transform;
	}

	static void BuildMainScreen () {
		GameObject intro = Obj("intro");
		GameObject timerObject = Obj("LoadingTimer", intro);
		timerObject.AddComponent<AudioSource>();
		LoadingTimer timer = timerObject.AddComponent<LoadingTimer>();
		timer.otherClip = Clip("introSound2");
		// BgSound is a hidden root object that is also given to MainMenu.BgSound below. Its source
		// is not playing at build.
		timer.SoundObj = Hidden(Obj("BgSound"));
		timer.SoundObj.AddComponent<AudioSource>().clip = Clip("music");
		// The intro animation's events.
		timer.Invoke("Play1Sound", 0.5f);
		timer.Invoke("Play2Sound", 1.5f);
		timer.Invoke("SoundPlay", 2.5f);
		// Invoke times count from the scene build. At timeScale 1 each frame adds 1/60 s, so
		// EndAnimation runs about 210 frames after the load; at timeScale 0 none of these calls
		// run.
		timer.Invoke("EndAnimation", 3.5f);
		Obj("planeSound").AddComponent<AudioSource>();
		Obj("planeSound2").AddComponent<AudioSource>();

		GameObject menuObject = Obj("MainMenu");
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.playButton = Button("playButton", menuObject);
		menu.moreButton = Button("moreButton", menuObject);
		menu.rateUsButton = Button("rateUsButton", menuObject);
		menu.gameCenterButton = Button("gameCenterButton", menuObject);
		menu.loadingDialog = Obj("loadingDialog", menuObject);
		menu.BgSound = timer.SoundObj;
		Obj("arrow", null, 0, 4, 10).AddComponent<arrowMove>();
	}

	static void BuildLevelSelection () {
		// The locks are plain objects with no button, so tapping one finds it but triggers
		// nothing, and level one has no lock. Everything here is a child of LevelSelection, so
		// hiding that object hides them all.
		GameObject selectionObject = Obj("LevelSelection");
		selectionObject.AddComponent<AudioSource>();
		LevelSelection selection = selectionObject.AddComponent<LevelSelection>();
		selection.levelOne = Button("levelOne", selectionObject);
		selection.levelTwo = Button("levelTwo", selectionObject);
		selection.levelThree = Button("levelThree", selectionObject);
		selection.levelFour = Button("levelFour", selectionObject);
		selection.levelFive = Button("levelFive", selectionObject);
		selection.lockedTwo = Obj("lockedTwo", selectionObject);
		selection.lockedThree = Obj("lockedThree", selectionObject);
		selection.lockedFour = Obj("lockedFour", selectionObject);
		selection.lockedFive = Obj("lockedFive", selectionObject);
		selection.levelOneDialog = Obj("levelOneDialog", selectionObject);
		selection.levelTwoDialog = Obj("levelTwoDialog", selectionObject);
		selection.levelThreeDialog = Obj("levelThreeDialog", selectionObject);
		selection.levelFourDialog = Obj("levelFourDialog", selectionObject);
		selection.levelFiveDialog = Obj("levelFiveDialog", selectionObject);
		selection.backBtn = Button("backBtn", selectionObject);
	}

	static void BuildScene_001 () {
		GameObject player = Obj("Player");
		GunHanddle gun = player.AddComponent<GunHanddle>();
		FPSInputController input = player.AddComponent<FPSInputController>();
		player.AddComponent<PlayerHealth2>();
		GameObject fpsCamera = Obj("FPSCamera", player);
		gun.cam = fpsCamera.AddComponent<Camera>();
		// This camera belongs to the gun, and GunHanddle changes its fieldOfView. Its source plays
		// from the build on, and show reports it as playing.
		fpsCamera.AddComponent<AudioSource>().Play();
		GameObject gunCamera = Obj("GunCamera", player);

		input.buttonsDialog = Obj("buttonsDialog");
		input.fireButton = Button("fireButton", input.buttonsDialog);
		input.zoomButton = Button("zoomButton", input.buttonsDialog);
		input.pauseButton = Button("pauseButton", input.buttonsDialog);

		PauseScript pause = Obj("pauseDialog").AddComponent<PauseScript>();
		// The dialog is the PauseScript's own object, so hiding it also stops that script's
		// Update, because Engine.Frame updates only behaviours on active objects.
		input.pauseDialog = pause.pauseDialog = pause.gameObject;
		pause.resumeButtom = Button("resumeButtom", pause.pauseDialog);
		pause.homeButton = Button("homeButton", pause.pauseDialog);
		pause.retryButton = Button("retryButton", pause.pauseDialog);
		pause.zoomBtn = input.zoomButton;
		pause.fireBtn = input.fireButton;

		GameObject managerObject = Obj("GameManeger");
		managerObject.AddComponent<AudioSource>();
		GameManeger manager = managerObject.AddComponent<GameManeger>();
		manager.gunCam = gunCamera.AddComponent<Camera>();
		// The chained assignment gives GameManeger, FPSInputController and PauseScript the same
		// timerDialog object. gameOver, levelComp and ScopeImage below are shared the same way.
		manager.timerDialog = input.timerDialog = pause.timer = Obj("timerDialog");
		manager.gameTimer = Obj("gameTimer", manager.timerDialog);
		manager.gameOver = input.gameoverDialog = Obj("gameOver");
		manager.gORetryBtn = Button("gORetryBtn", manager.gameOver);
		manager.gOHomeBtn = Button("gOHomeBtn", manager.gameOver);
		manager.levelComp = input.levelCompDialog = Obj("levelComp");
		manager.nLnextLevelBtn = Button("nLnextLevelBtn", manager.levelComp);
		manager.nLRetryBtn = Button("nLRetryBtn", manager.levelComp);
		manager.loadingDialog = Obj("loadingDialog");
		manager.ScopeImage = input.scopeImg = gun.scope = Hidden(Obj("ScopeImage"));
		manager.crossHairZoom = Obj("crossHairZoom");
		manager.planesToHit = Text("planesToHit");
		manager.planesHitted = Text("planesHitted");
		manager.cubeBlack = Obj("cubeBlack").transform;
		manager.cubeRed = Obj("cubeRed").transform;
		// cubeRed has the only Renderer in this scene, so it is the one object whose scale show
		// prints.
		manager.cubeRed.gameObject.AddComponent<Renderer>();
		manager.deadSound = Clip("deadSound");
		manager.levelCompSound = Clip("levelCompSound");
		manager.levelFailSound = Clip("levelFailSound");

		// Three routes for the planes, the fourth for the helicopters.
		Vector3[][] routes = {
			new[] { new Vector3(-300, 40, 200), new Vector3(0, 60, 250), new Vector3(300, 40, 200) },
			new[] { new Vector3(300, 80, 300), new Vector3(0, 100, 350), new Vector3(-300, 80, 300) },
			new[] { new Vector3(-200, 30, 120), new Vector3(200, 50, 180) },
			new[] { new Vector3(-100, 25, 80), new Vector3(100, 25, 100) },
		};
		GameObject[] paths = new GameObject[routes.Length];
		for (int i = 0; i < routes.Length; i++) {
			paths[i] = Obj("path" + (i + 1));
			paths[i].AddComponent<iTweenPath>().nodes = routes[i];
		}
		GameObject planes = Obj("Planes");
		for (int i = 0; i < 20; i++) {
			// Indices 0 to 14 become plane1 to plane15, and 15 to 19 become helicopter1 to
			// helicopter5. All start hidden under the active Planes, so none of their scripts
			// start until something activates them.
			GameObject enemy = Hidden(Obj(i < 15 ? "plane" + (i + 1) : "helicopter" + (i - 14), planes));
			planeOnPath mover = enemy.AddComponent<planeOnPath>();
			// Planes take path1 to path3 in turn by i % 3, so plane4 rides path1 again.
			// Helicopters all use path4.
			mover.pathGameObj = paths[i < 15 ? i % 3 : 3];
			// Starting points spread along the route and wrap at 0.6: i = 5 starts at 0.35, i = 9
			// at 0.63 % 0.6 = 0.03, and i = 17 at 0.59.
			mover.percentage = i * 0.07f % 0.6f;
			mover.speed = 0.0005f;
			// GunHanddle.Shoot hits through Physics.Raycast, which tests sphere colliders, so the
			// radius of 10 sets how near the centre a shot must pass.
			enemy.AddComponent<SphereCollider>().radius = 10;
			enemy.AddComponent<Hit_Body>();
			if (i >= 15) {
				enemy.tag = "HelicopterTag";
				Rotors(enemy);
				// helicopter1 fires every 2 s, and each later one fires 0.3 s more slowly, up to
				// 3.2 s for helicopter5.
				enemy.AddComponent<heliFiring>().fireRate = 2 + 0.3f * (i - 15);
			}
		}

		GameObject soldier = Obj("soldier", null, 20, 0, 60);
		BazerPath walk = soldier.AddComponent<BazerPath>();
		// The first waypoint is the soldier's starting spot. The waypoints are root objects, so
		// they do not follow the soldier.
		walk.path = new[] { Obj("waypoint1", null, 20, 0, 60).transform, Obj("waypoint2", null, 40, 0, 70).transform, Obj("waypoint3", null, 20, 0, 80).transform };
		walk.speed = 0.002f;
		soldier.AddComponent<Animation>()["Shooting"].enabled = true;
		enemyGunPArticle gunner = soldier.AddComponent<enemyGunPArticle>();
		gunner.firePArticle = Hidden(Obj("fireParticle"));
		gunner.firePArticle.tag = "doDestroy";
		gunner.fireParticlePos = soldier.transform;
		gunner.bloodImage = Obj("bloodImage");
		gunner.SoundGunFireEnemy = Clip("SoundGunFireEnemy");
		gunner.playerHurtSound = Clip("playerHurtSound");

		// The crashed helicopter has rotors but no collider, so no shot can hit it.
		Rotors(Obj("helicopter_crashed", null, -30, 0, 50));
		Obj("UnityAds").AddComponent<UnityAds>();
	}
}

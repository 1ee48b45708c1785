/*
 * Builds each scene in code, for Engine to load by name. Build picks the layout: 1Island, 2Desert
 * and 3Snow share BuildLevel, and AccelerationTest is a single object. The helpers create objects
 * through New, so each object is registered, placed under its parent and given its active flag
 * before scripts are added. Prefab makes templates for Object.Instantiate. Windows, boxes and
 * loading screens start inactive and are handed to the buttons that show and hide them.
 */
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, wiring the scripts' public fields as Unity's
/// inspector would. It holds no game logic.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Program accepts only these names as the starting scene.
	/// </summary>
	public static readonly string[] NAMES = { "Splash", "Upgrade", "1Island", "2Desert", "3Snow", "AccelerationTest" };

	/// <summary>
	/// Any name other than Splash, Upgrade and AccelerationTest gets the level layout.
	/// </summary>
	public static void Build (string scene) {
		if (scene == "Splash") {
			BuildSplash();
		} else if (scene == "Upgrade") {
			BuildUpgrade();
		} else if (scene == "AccelerationTest") {
			New("AccelerationTest").AddComponent<AccelerationTest>();
		} else {
			BuildLevel();
		}
	}

	/// <summary>
	/// The parent is set before the active flag, so an inactive parent also hides every child made
	/// under it. Setting active to true also runs Engine.AwakeLive.
	/// </summary>
	static GameObject New (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.active = active;
		return go;
	}

	/// <summary>
	/// Handed to Engine.Prefab as a template. Children added under it later are copied with it,
	/// because GameObject.Copy walks the children.
	/// </summary>
	static GameObject Prefab (string name) {
		GameObject go = New(name);
		Engine.Prefab(go);
		return go;
	}

	static BoxCollider Box (GameObject go, Vector3 size, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static Vector3 Cube (float side) {
		return new Vector3(side, side, side);
	}

	/// <summary>
	/// Only the name is set. AudioSource.Play prints that name as the sound.
	/// </summary>
	static AudioClip Clip (string name) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static void BuildSplash () {
		New("Splash").AddComponent<Splash>();
		// The shared Box starts hidden. Setting and SettingBack both get it, so they can show and
		// hide it together with the settings window.
		GameObject box = New("Box", null, false);
		New("Start Button").AddComponent<StartGame>();
		SettingBt setting = New("Setting").AddComponent<SettingBt>();
		// The settings window starts inactive, so Motion, Teach and SettingBack under it are not
		// live until Setting shows it.
		GameObject settingCamera = New("SettingCamera", null, false);
		GameObject motion = New("Motion", settingCamera);
		motion.AddComponent<UICheckbox>();
		motion.AddComponent<SettingMotion>();
		GameObject teach = New("Teach", settingCamera);
		teach.AddComponent<UICheckbox>();
		teach.AddComponent<SettingTeach>();
		SettingBackBt back = New("SettingBack", settingCamera).AddComponent<SettingBackBt>();
		back.myWindow = settingCamera;
		back.myBox = box;
		setting.nextCamera = settingCamera;
		setting.myBox = box;

		GameObject sound = New("Sound");
		UIButtonPlayAnimation play = sound.AddComponent<UIButtonPlayAnimation>();
		sound.AddComponent<MuteButton>();
		// The animation target is a child of Sound, so hiding Sound hides Mute too. EnableThenPlay
		// lets a disabled target be enabled before it plays.
		play.target = New("Mute", sound).AddComponent<Animation>();
		play.ifDisabledOnPlay = EnableCondition.EnableThenPlay;

		New("MoreGame").AddComponent<MoreGame>();
		New("Exit").AddComponent<Exit>();
		// The three boom templates are prefabs, so they are never live themselves. Only their
		// copies are.
		loopboom boom = New("Boom").AddComponent<loopboom>();
		boom.p_boom1 = Prefab("boom1");
		boom.p_boom2 = Prefab("boom2");
		boom.p_boom3 = Prefab("boom3");
	}

	static void BuildUpgrade () {
		GameObject box = New("Box", null, false);
		GameObject loading = New("Loading", null, false);
		UpgradeBt[] buttons = new UpgradeBt[11];
		for (int i = 0; i < 11; i++) {
			// functionType runs from 1 to 11, one more than the array index. For example,
			// buttons[0] is "Upgrade1" with functionType 1.
			buttons[i] = New("Upgrade" + (i + 1)).AddComponent<UpgradeBt>();
			buttons[i].functionType = i + 1;
		}
		GameObject detail = New("Detail", null, false);
		UpgradeParas paras = detail.AddComponent<UpgradeParas>();
		paras.text = New("DetailText", detail).AddComponent<UILabel>();
		// Both arrays are indexed 0 to 10, holding Title1..Title11 and Text1..Text11. All of them
		// start hidden under the hidden Detail window.
		paras.TXT_TITLE = new GameObject[11];
		paras.TXT_TEXT = new GameObject[11];
		for (int i = 0; i < 11; i++) {
			paras.TXT_TITLE[i] = New("Title" + (i + 1), detail, false);
		}
		for (int i = 0; i < 11; i++) {
			paras.TXT_TEXT[i] = New("Text" + (i + 1), detail, false);
		}
		UpgradeOkBt ok = New("Ok", detail).AddComponent<UpgradeOkBt>();
		ok.myWindow = detail;
		ok.myBox = box;
		UpgradeCancelBt cancel = New("Cancel", detail).AddComponent<UpgradeCancelBt>();
		cancel.myWindow = detail;
		cancel.myBox = box;
		GameObject tipMax = New("TipMax");
		tipMax.AddComponent<Tips>();
		// The points tip hangs on the Ok button. The max-level tip is shared by all eleven upgrade
		// buttons below.
		ok.tips2 = New("TipPoints");
		ok.tips2.AddComponent<Tips>();
		foreach (UpgradeBt button in buttons) {
			button.myDetail = detail;
			button.myWindow = detail;
			button.myBox = box;
			button.tips1 = tipMax;
		}

		GameObject score = New("Score");
		score.AddComponent<UILabel>();
		// Each display field points at the script's own object, which also carries the UILabel.
		score.AddComponent<UpgradeScore>().display = score;
		GameObject time = New("Time");
		time.AddComponent<UILabel>();
		time.AddComponent<UpgradeDistance>().display = time;
		GameObject progress = New("Progress");
		progress.AddComponent<UISlider>().fullSize = new Vector2(300, 20);
		FlyProcessBar bar = progress.AddComponent<FlyProcessBar>();
		// Point and Pointb are children of Progress, so their world positions follow it.
		bar.myPoint = New("Point", progress).transform;
		bar.myPointb = New("Pointb", progress).transform;

		GameObject teachBox = New("TeachBox", null, false);
		GameObject upgradeTeach = New("UpgradeTeach");
		upgradeTeach.AddComponent<UpgradeTeach>().myCube = teachBox;
		UpgradeTeachBt teachBt = New("UpgradeTeachBt", upgradeTeach).AddComponent<UpgradeTeachBt>();
		teachBt.myCube = teachBox;
		teachBt.myCamera = upgradeTeach;

		GameObject cat = New("CatModel");
		foreach (string side in new string[] { "Left", "Right" }) {
			GameObject turn = New("Turn" + side);
			UpgradeTrunBt turnBt = turn.AddComponent<UpgradeTrunBt>();
			// One loop makes both buttons. isLeft is true only for TurnLeft, and both rotate the
			// same CatModel transform.
			turnBt.isLeft = side == "Left";
			turnBt.display = New("Turn" + side + "On", turn);
			turnBt.cat = cat.transform;
		}
		New("Play").AddComponent<PlayBt>().loading = loading;
		New("Back").AddComponent<Back2Splash>();
	}

	/// <summary>
	/// The layout of 1Island, 2Desert and 3Snow, made in the order that the scripts' Awake and Start
	/// run in.
	/// </summary>
	static void BuildLevel () {
		// The camera sits at (400, 240) with orthographicSize 240. On the 800 by 480 screen that
		// gives one world unit per pixel, and screen (0, 0) maps to world (0, 0): 400 + (0 - 400)
		// * 1 = 0.
		GameObject cam = New("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(400, 240, -100);
		Camera camera = cam.AddComponent<Camera>();
		camera.orthographicSize = 240;
		// ShockController and SmoothFollwInRange go on the camera before the character exists.
		// follow.target is set once mainChar is built.
		ShockController shock = cam.AddComponent<ShockController>();
		shock.AMPLITUDE_MAX = 3;
		shock.SHOCK_TIME = new float[] { 0.1f, 0.2f, 0.3f };
		SmoothFollwInRange follow = cam.AddComponent<SmoothFollwInRange>();
		cam.AddComponent<DrawScreenSizeInGizmos>();
		New("Skybox").AddComponent<SkyboxFllow>().target = cam.transform;
		GameObject ground = New("Ground");
		// A box 100 high centred at y -50 has its top at y 0. Its width of 10,000,000 reaches
		// 5,000,000 either way along x.
		ground.transform.position = new Vector3(0, -50, 0);
		Box(ground, new Vector3(10000000, 100, 100), false);

		// Star, windmill, bird and food are prefab templates with trigger boxes. Children such as
		// "score" are made under them so every copy carries them.
		GameObject star = Prefab("starBig");
		Box(star, Cube(30), true);
		star.AddComponent<StarBehaviour>();
		ScroeEff eff = New("score", star).AddComponent<ScroeEff>();
		eff.PointSkin = new GUISkin();
		eff.PointSkinShadow = new GUISkin();
		New("xingxing", star);
		New("Point light", star);
		GameObject windMill = Prefab("windMill");
		Box(windMill, new Vector3(60, 200, 60), true);
		GameObject bird = Prefab("Bird");
		Box(bird, Cube(30), true);
		GameObject food = Prefab("Food");
		Box(food, Cube(30), true);

		GameObject cat = New("mainChar");
		cat.transform.position = new Vector3(200, 150, 0);
		cat.AddComponent<Rigidbody>();
		// The character has a solid 40-unit box, plus a 30-unit trigger box on its "collider"
		// child that carries MainCharCollider.
		Box(cat, Cube(40), false);
		MainChar mainChar = cat.AddComponent<MainChar>();
		mainChar.needUnLoackCamera = new Camera[] { camera };
		// The clips are named in the order the array is indexed.
		mainChar.audioClip = new AudioClip[] { Clip("bird"), Clip("star"), Clip("breakdown") };
		mainChar.audioObject = cat;
		GameObject model = New("maincharactor", cat);
		model.AddComponent<Animation>();
		GameObject catEff = New("cateff", model);
		foreach (string name in new string[] { "eff1", "eff2" }) {
			GameObject effect = New(name, catEff);
			effect.AddComponent<ParticleSystem>();
			effect.AddComponent<MainCharEff>();
		}
		GameObject catCollider = New("collider", cat);
		Box(catCollider, Cube(30), true);
		catCollider.AddComponent<MainCharCollider>();
		follow.target = cat.transform;

		StarManager stars = New("StarManager").AddComponent<StarManager>();
		stars.Star = star;
		stars.maxDensity = 10;
		WindMillManager windMills = New("WindMillManager").AddComponent<WindMillManager>();
		windMills.windMill = windMill;
		windMills.distance = 2000;
		// Instantiate copies the template as a live object named "Bird(Clone)" or "Food(Clone)" at
		// the given world position.
		Object.Instantiate(bird, new Vector3(1500, 300, 0), Quaternion.identity);
		Object.Instantiate(bird, new Vector3(4000, 600, 0), Quaternion.identity);
		Object.Instantiate(food, new Vector3(2500, 400, 0), Quaternion.identity);

		New("EnergyBar").AddComponent<UISlider>();
		foreach (string name in new string[] { "DisplaySpeed", "DisplayDistance", "DisplayAltitude" }) {
			New(name).AddComponent<UILabel>();
		}
		GameObject lowSpeed = New("LowSpeed");
		LowSpeedWarning warning = lowSpeed.AddComponent<LowSpeedWarning>();
		// Both frames are children of LowSpeed, so hiding LowSpeed hides both.
		warning.myFrame = new GameObject[] { New("LowSpeed1", lowSpeed), New("LowSpeed2", lowSpeed) };
		warning.myCat = cat;

		// Pause opens PauseCamera. Its Menu button opens ConfirmCamera, where No is another IgmBt
		// leading back to PauseCamera and Yes shows Loading.
		IgmBt pause = New("Pause").AddComponent<IgmBt>();
		GameObject box = New("Box", null, false);
		GameObject loading = New("Loading", null, false);
		GameObject pauseCamera = New("PauseCamera", null, false);
		pause.nextCamera = pauseCamera;
		BackTogame resume = New("Resume", pauseCamera).AddComponent<BackTogame>();
		resume.myCamera = pauseCamera;
		resume.myBox = box;
		BackTomenu menu = New("Menu", pauseCamera).AddComponent<BackTomenu>();
		menu.myCamera = pauseCamera;
		menu.myBox = box;
		GameObject confirm = New("ConfirmCamera", null, false);
		menu.confirm = confirm;
		backToMenuok yes = New("Yes", confirm).AddComponent<backToMenuok>();
		yes.loading = loading;
		yes.myCamera = confirm;
		yes.myBox = box;
		IgmBt no = New("No", confirm).AddComponent<IgmBt>();
		no.nextCamera = pauseCamera;
		no.myCamera = confirm;

		GameObject gameOver = New("GameOverCamera");
		mainChar.gameOverCamera = gameOver;
		foreach (string name in new string[] { "GameOverStar", "GameOverDistance", "GameOverBird", "GameOverScore" }) {
			New(name, gameOver).AddComponent<UILabel>();
		}
		New("GameOverBt", gameOver).AddComponent<GameOverBt>().loading = loading;

		// The box of the tutorial is GameTeach itself, so hiding it at the end stops its Update.
		GameObject teach = New("GameTeach");
		GameTeach gameTeach = teach.AddComponent<GameTeach>();
		// The tutorial and both of its buttons are given the Pause button as disableObject.
		gameTeach.disableObject = pause.gameObject;
		gameTeach.myCube = teach;
		GameObject teach1 = New("Teach1", teach);
		// Teach2 starts hidden. Teach1Bt names it as nextCamera, and Teach2Bt has no nextCamera
		// set.
		GameObject teach2 = New("Teach2", teach, false);
		GameTeachBt teach1Bt = New("Teach1Bt", teach1).AddComponent<GameTeachBt>();
		GameTeachBt teach2Bt = New("Teach2Bt", teach2).AddComponent<GameTeachBt>();
		teach1Bt.myCamera = teach1;
		teach1Bt.nextCamera = teach2;
		teach2Bt.myCamera = teach2;
		foreach (GameTeachBt teachBt in new GameTeachBt[] { teach1Bt, teach2Bt }) {
			teachBt.myCube = teach;
			teachBt.disableObject = pause.gameObject;
		}
	}
}

// Builds the level scene (Scene1..Scene12) in code: only the objects, names, tags, components and
// inspector values the level scripts look up; blank placeholders for art, sounds with a length.
using UnityEngine;

/// <summary>
/// The one track builder for Scene1..Scene12: a short straight test track along +z (road x -6..6,
/// ground top at y 0) carrying one of each track piece, with the level's UI and managers.
/// </summary>
public static class LevelScene
{
	const float TopSpeed = 20;

	public static void Build()
	{
		// Created first: Awake runs in creation order, and Data's loads the progress the rest reads.
		Data data = new GameObject("Data").AddComponent<Data>();
		data.levelNum = 12;
		data.carNum = 5;

		Transform[] cars = new Transform[5];
		for (int i = 0; i < cars.Length; i++)
			cars[i] = CarPrefab("Car" + (i + 1));

		GameObject main = Go("Main Camera", null, 0, 3, -8);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.AddComponent<SmoothFollow>();
		main.AddComponent<BlurEffect>().enabled = false;
		main.AddComponent<EffectControl>();
		main.AddComponent<MotionBlur>();

		GameUIManager ui = UI();
		Track();
		Pieces();

		// The wrong-way judge and the airborne check share one object.
		GameObject wrong = Go("wrongWay", null, 0, 0, 0);
		WrongWayScript ww = wrong.AddComponent<WrongWayScript>();
		ww.normal = Go("normalRoad", null, 0, 0, 0);
		float[] points = { 3, 40, 75, 120, 155 };
		for (int i = 0; i < points.Length; i++)
		{
			GameObject p = Box("roadPoint" + (i + 1), ww.normal.transform, new Vector3(0, 1, points[i]), new Vector3(12, 4, 1), true, false);
			p.AddComponent<RoadPointScript>();
		}
		ww.wrongWayText = Text("WrongWay", ui.transform, "Wrong way!").transform;
		CarDeadScript dead = wrong.AddComponent<CarDeadScript>();
		dead.time = 1.5f;

		GameObject lmGo = Go("LevelManager", null, 0, 0, 0);
		LevelManager lm = lmGo.AddComponent<LevelManager>();
		lm.carsPrefab = cars;
		lm.birthPoint = Rend(Go("BirthPoint", null, 0, 0.5f, 0)).transform;
		lm.watchFireworkPosition = Rend(Go("FireworkView", null, 0, 11, 175)).transform;
		lm.bgSounds = new AudioClip[] { MenuScenes.Clip("Wind", 20), MenuScenes.Clip("Birds", 12) };
		lm.bgSoundVolume = new float[] { 0.6f, 0.4f };
		lm.countdownSound = MenuScenes.Clip("Beep", 0.3f);
		lm.goSound = MenuScenes.Clip("Go", 0.5f);
		lm.winSound = MenuScenes.Clip("Win", 3);
		lm.fpsEvent = lmGo.AddComponent<FPSEvent>();
	}

	// A car prefab: the tagged root with its rigidbody and scripts, and the "Body" box that triggers
	// the track's pieces.
	static Transform CarPrefab(string name)
	{
		GameObject car = new GameObject(name);
		car.tag = "Car";
		car.AddComponent<Rigidbody>();
		car.AddComponent<Car>().topSpeed = TopSpeed;
		car.AddComponent<Accelerator>();
		SoundController sound = car.AddComponent<SoundController>();
		sound.drive = MenuScenes.Clip("Drive", 2);
		sound.crash = MenuScenes.Clip("Crash", 1);
		sound.throughWater = MenuScenes.Clip("Water", 2);
		sound.underWater = MenuScenes.Clip("Under", 2);
		sound.skidSound = MenuScenes.Clip("Skid", 1);
		GameObject body = Box("Body", car.transform, Vector3.zero, new Vector3(2, 1, 4), false, true);
		body.AddComponent<CrashController>().sound = sound;
		Engine.Prefab(car);
		return car.transform;
	}

	// The UI camera with GameUIManager and all it points at.
	static GameUIManager UI()
	{
		GameObject cam = Go("UICamera", null, 0, 5000, 0);
		Camera c = cam.AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = Screen.height / 2;
		Transform t = cam.transform;
		GameUIManager ui = cam.AddComponent<GameUIManager>();

		ui.pauseIcon = Button("Pause", t, ui, "Pause").gameObject;
		ui.score = Text("Coins", t, "0");
		ui.gold = Go("CoinIcon", t, 0, 0, 100);
		ui.timer = Text("Timer", t, "0:00.0");
		ui.timer.tag = "Timer";
		ui.timer.AddComponent<Timer>().textTimer = ui.timer.GetComponent<SpriteText>();
		ui.speedProgress = Go("SpeedProgress", t, 0, -250, 100);
		ui.speedProgress.AddComponent<UIProgressBar>();
		Text("Speed", ui.speedProgress.transform, "0km/h");
		ui.textCountdown = Text("Countdown", t, "").GetComponent<SpriteText>();

		ui.teach = Text("Tutorial", t, "Arrows drive. P pauses, R restarts. Space to go");
		Button("TeachResume", ui.teach.transform, ui, "TeachResume");

		ui.pauseMenu = Go("PauseMenu", t, 0, 0, 50);
		ui.textPauseTimer = Text("PauseTime", ui.pauseMenu.transform, "").GetComponent<SpriteText>();
		Button("Resume", ui.pauseMenu.transform, ui, "Resume");
		Button("Retry", ui.pauseMenu.transform, ui, "Retry");
		Button("Restart", ui.pauseMenu.transform, ui, "Restart");
		Button("Home", ui.pauseMenu.transform, ui, "Home");
		ui.audioToggle = Go("AudioToggle", t, 0, 0, 100).AddComponent<UIStateToggleBtn>();
		Aim(ui.audioToggle, ui, "ToggleAudio");
		ui.audioToggle.stateNames = new string[] { "On", "Off" };

		ui.passMenu = Go("PassMenu", t, 0, 0, 50);
		Button("Next", ui.passMenu.transform, ui, "Next");
		Button("PassRestart", ui.passMenu.transform, ui, "Restart");
		Button("PassHome", ui.passMenu.transform, ui, "Home");
		// The results items show one by one: each animation's end event calls the next.
		ui.passSubMenu = Go("PassSubMenu", t, 0, 0, 50);
		Transform sub = ui.passSubMenu.transform;
		ui.settlementTime = Settle("ResultTime", sub, ui, SettleAnimControl.TYPE.Time);
		ui.textTime = Text("Time", ui.settlementTime.transform, "").GetComponent<SpriteText>();
		ui.textTimeScore = Text("TimeScore", ui.settlementTime.transform, "").GetComponent<SpriteText>();
		ui.settlementGold = Settle("ResultGold", sub, ui, SettleAnimControl.TYPE.Gold);
		ui.textGoldNum = Text("GoldNum", ui.settlementGold.transform, "").GetComponent<SpriteText>();
		ui.textGoldScore = Text("GoldScore", ui.settlementGold.transform, "").GetComponent<SpriteText>();
		ui.settlementScore = Settle("ResultScore", sub, ui, SettleAnimControl.TYPE.Score);
		ui.textTotalScore = Text("TotalScore", ui.settlementScore.transform, "").GetComponent<SpriteText>();
		ui.starContents = new GameObject[3];
		for (int i = 0; i < 3; i++)
			ui.starContents[i] = Text("Star" + (i + 1), sub, "*");

		BlockManager bm = Go("BlockBar", t, 0, 0, 100).AddComponent<BlockManager>();
		bm.blocks = new SimpleSprite[6];
		bm.colorNums = new SpriteText[6];
		bm.blockState = new BlockManager.BlockState[6];
		for (int i = 0; i < 6; i++)
		{
			bm.blocks[i] = Go("Block" + (i + 1), bm.transform, 0, 0, 0).AddComponent<SimpleSprite>();
			bm.blocks[i].width = 32;
			bm.blocks[i].height = 32;
			bm.colorNums[i] = Text("BlockNum" + (i + 1), bm.blocks[i].transform, "0").GetComponent<SpriteText>();
		}
		bm.orginScale = 1;
		bm.destScale = 1.5f;
		bm.leftInterval = 10;
		bm.downInterval = 10;
		bm.blockInterval = 6;
		bm.scaleSpeed = 4;

		Go("Skidmarks", null, 0, 0, 0).AddComponent<Skidmarks>();
		Text("FPS", t, "").AddComponent<FPS>();
		PackedSprite avatar = Go("Avatar", t, -400, -200, 100).AddComponent<PackedSprite>();
		avatar.defaultAnim = 0;
		avatar.gameObject.AddComponent<Avatar>();
		return ui;
	}

	// A results item: an Animation whose event at its end calls AnimEnd on its SettleAnimControl.
	static GameObject Settle(string name, Transform parent, GameUIManager ui, SettleAnimControl.TYPE type)
	{
		GameObject g = Go(name, parent, 0, 0, 0);
		Animation anim = g.AddComponent<Animation>();
		anim.clip = new AnimationClip();
		anim.clip.AddEvent(new AnimationEvent { functionName = "AnimEnd", time = 0.5f });
		SettleAnimControl s = g.AddComponent<SettleAnimControl>();
		s.type = type;
		s.ptrUIManager = ui;
		return g;
	}

	// Ground, coins, the colour block, the gap, the checkpoint and the finish.
	static void Track()
	{
		Ground("Road1", -10, 20, -6, 6);
		// The gap: the left side of the road is missing here, with the dead zone below.
		Ground("RoadBesideGap", 20, 35, -1.5f, 6);
		Box("DeadZone", null, new Vector3(-16, -6, 27.5f), new Vector3(29, 2, 15), true, true).AddComponent<DeadZone>();
		Ground("Road2", 35, 70, -6, 6);
		Ground("Road3", 80, 95, -6, 6);
		Ground("Road4", 110, 185, -6, 6);

		for (int i = 0; i < 3; i++)
		{
			GameObject coin = Box("Coin" + (i + 1), null, new Vector3(0, 0.8f, 6 + 3 * i), Vector3.one, true, true);
			coin.AddComponent<AudioSource>().clip = MenuScenes.Clip("Coin", 0.4f);
			coin.AddComponent<Gold>();
		}
		// The colour block: a crate the car breaks, giving the block that flies to the bar.
		GameObject blockPrefab = Rend(new GameObject("ColorBlock")).gameObject;
		blockPrefab.AddComponent<ColorBlock>().no = 2;
		Engine.Prefab(blockPrefab);
		GameObject crate = Box("BlockCrate", null, new Vector3(0, 0.8f, 15), Vector3.one, true, true);
		crate.AddComponent<CrashedObject>().separateObjectPrefab = blockPrefab;

		GameObject cp = Box("CheckPoint", null, new Vector3(0, 1, 45), new Vector3(12, 4, 1), true, true);
		CheckPoint check = cp.AddComponent<CheckPoint>();
		check.flag = Go("Flag", null, -6.5f, 1, 45);
		check.unCheck = new Texture2D(4, 4);
		check.unCheck.name = "FlagDown";
		check.check = new Texture2D(4, 4);
		check.check.name = "FlagUp";
		// The second material is the flag's cloth, down at the start.
		Material cloth = Mat();
		cloth.mainTexture = check.unCheck;
		check.flag.AddComponent<MeshRenderer>().materials = new Material[] { Mat(), cloth };
		cp.AddComponent<AudioSource>().clip = MenuScenes.Clip("Check", 0.5f);

		Box("Destination", null, new Vector3(0, 1, 165), new Vector3(12, 4, 2), true, true).AddComponent<Destination>();
		GameObject firework = Rend(new GameObject("Firework")).gameObject;
		// Launched upward; no collider.
		firework.AddComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
		Engine.Prefab(firework);
		for (int i = 0; i < 2; i++)
			Go("Shooter" + (i + 1), null, i == 0 ? -8 : 8, 0, 175).AddComponent<Shooter>().firework = firework;
	}

	// One of each track piece, in the order the car meets them.
	static void Pieces()
	{
		// Disappearing platform beside the road on the left, reached by steering, and an
		// invisible wall beyond it.
		DisappearPlatform dp = Ground("DisappearPlatform", 38, 54, -10, -6).AddComponent<DisappearPlatform>();
		dp.appearTime = 3;
		dp.alertTime = 2;
		dp.disAppearTime = 2;
		Box("Barrier", null, new Vector3(-10.5f, 1, 46), new Vector3(1, 2, 16), false, true).AddComponent<BarrierBehaviour>().triggerCollider = false;

		// Doors: two wide halves that open sideways and close to 2.1 apart; their rays reach a tenth
		// of their half width past the inner face, so a car caught closing is held about a second.
		GameObject doors = Go("Doors", null, 0, 0.5f, 60);
		OrgansDoor od = doors.AddComponent<OrgansDoor>();
		od.left = Box("DoorLeft", doors.transform, new Vector3(-11.05f, 0.5f, 60), new Vector3(20, 2, 1), false, true).transform;
		od.right = Box("DoorRight", doors.transform, new Vector3(11.05f, 0.5f, 60), new Vector3(20, 2, 1), false, true).transform;
		od.left.gameObject.AddComponent<OrgansSubDoor>();
		od.right.gameObject.AddComponent<OrgansSubDoor>();
		od.distance = 3;
		od.speed = 1;

		// Moving platform: a road piece sliding sideways.
		MovingPlatform mp = Ground("MovingPlatform", 70, 80, -6, 6).AddComponent<MovingPlatform>();
		mp.distance = 1;
		mp.speed = 0.5f;
		mp.stayTime = 0.5f;

		Conveyor conv = Ground("Conveyor", 95, 110, -6, 6).AddComponent<Conveyor>();
		conv.speed = 20;
		conv.visualSpeedScalar = 0.5f;

		TimeStop ts = Box("TimeStop", null, new Vector3(0, 1, 115), new Vector3(12, 4, 1), true, false).AddComponent<TimeStop>();
		ts.camera = MenuScenes.Clip("Shutter", 0.2f);
		Box("TimeStopNight", null, new Vector3(0, 1, 125), new Vector3(12, 4, 1), true, false).AddComponent<TimeStopNight>();

		// Crashable obstacle: breaks into debris that falls and clears away.
		GameObject debris = Box("Debris", null, Vector3.zero, new Vector3(1, 0.5f, 1), false, true);
		debris.AddComponent<Rigidbody>();
		debris.AddComponent<blockController>().blockClip = MenuScenes.Clip("Smash", 0.5f);
		Engine.Prefab(debris);
		GameObject obstacle = Box("Obstacle", null, new Vector3(0, 3, 135), new Vector3(3, 2, 1), true, true);
		obstacle.GetComponent<BoxCollider>().center = new Vector3(0, -1, 0);
		obstacle.AddComponent<CrashedObject>().separateObjectPrefab = debris;
		obstacle.AddComponent<crashScript>().game = debris;

		// Knocked animated object and balloon, put back on a full retry.
		GameObject sheep = Box("Sheep", null, new Vector3(0, 0.5f, 142), Vector3.one, false, true);
		sheep.AddComponent<Rigidbody>();
		sheep.AddComponent<Animation>();
		sheep.AddComponent<AudioSource>().clip = MenuScenes.Clip("Baa", 0.6f);
		sheep.AddComponent<RigidbodyWithAnim>();
		GameObject balloon = Box("Balloon", null, new Vector3(0, 1.5f, 148), Vector3.one, false, true);
		Rigidbody rb = balloon.AddComponent<Rigidbody>();
		rb.useGravity = false;
		rb.velocity = new Vector3(0, 0.5f, 0);
		balloon.AddComponent<Balloon>();

		GameObject thunder = Go("Thunder", null, 0, 30, 100);
		thunder.AddComponent<Light>();
		thunder.AddComponent<AnimateLightScript>().thunderSound = MenuScenes.Clip("Thunder", 4);

		// Clouds drift across the background camera.
		GameObject sky = Go("SkyCamera", null, 0, 0, 0);
		Camera sc = sky.AddComponent<Camera>();
		sc.orthographic = true;
		sc.orthographicSize = 10;
		sc.enabled = false;
		GameObject cloud = Rend(new GameObject("Cloud")).gameObject;
		cloud.AddComponent<Cloud>();
		Engine.Prefab(cloud);
		CloudControl cc = Go("Clouds", sky.transform, 0, 0, 0).AddComponent<CloudControl>();
		cc.cloudPrefab = new GameObject[] { cloud };
		cc.layers = new int[] { 300, 400, 500 };

		// The AI car laps its own lane left of the road, from waypoint to waypoint.
		Ground("AILane", -10, 185, -30, -22);
		GameObject ai = Box("AICar", null, new Vector3(-26, 0.5f, 0), new Vector3(2, 1, 4), false, true);
		ai.AddComponent<Rigidbody>();
		ai.AddComponent<AIWaypointEditor>();
		ai.AddComponent<AIDriverController>();
		GameObject wps = Go("Waypoints", null, 0, 0, 0);
		float[] wz = { 20, 60, 100 };
		for (int i = 0; i < wz.Length; i++)
		{
			GameObject w = Box("Waypoint_" + (i + 1), wps.transform, new Vector3(-26, 1, wz[i]), new Vector3(8, 4, 2), true, true);
			w.AddComponent<AIWaypoint>().useTrigger = true;
			w.AddComponent<DrawLineToNext>();
		}
	}

	// A solid road piece from z0 to z1 and x0 to x1, its top at y 0.
	static GameObject Ground(string name, float z0, float z1, float x0, float x1)
	{
		return Box(name, null, new Vector3((x0 + x1) / 2, -0.5f, (z0 + z1) / 2), new Vector3(x1 - x0, 1, z1 - z0), false, true);
	}

	// An object whose scale is its box's size, with a unit box collider and, if asked, a renderer.
	static GameObject Box(string name, Transform parent, Vector3 pos, Vector3 size, bool trigger, bool shown)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = pos;
		g.transform.localScale = size;
		g.AddComponent<BoxCollider>().isTrigger = trigger;
		if (shown)
			Rend(g);
		return g;
	}

	static GameObject Go(string name, Transform parent, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Text(string name, Transform parent, string text)
	{
		GameObject g = Go(name, parent, 0, 0, 100);
		g.AddComponent<SpriteText>().Text = text;
		return g;
	}

	static UIButton Button(string name, Transform parent, MonoBehaviour target, string method)
	{
		UIButton b = Go(name, parent, 0, 0, 0).AddComponent<UIButton>();
		Aim(b, target, method);
		return b;
	}

	static void Aim(UIButton b, MonoBehaviour target, string method)
	{
		b.scriptWithMethodToInvoke = target;
		b.methodToInvoke = method;
		b.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

	static Renderer Rend(GameObject g)
	{
		Renderer r = g.AddComponent<MeshRenderer>();
		r.material = Mat();
		return r;
	}

	static Material Mat()
	{
		return new Material();
	}
}

// Builds the boot, menu, transition and name-roll scenes in code: only the objects, names, tags,
// layers, components and inspector values their scripts look up; blank placeholders for art.
// Object order stands in for the script execution order where the scripts depend on it.
using System.Collections.Generic;
using UnityEngine;

public static class MenuScenes
{
	// The scale UIPlusScript gives every menu button.
	const float ButtonSize = 2.014799f;

	static readonly string[] Countries = { "en_us", "en_uk", "de", "fr", "jp" };

	/// <summary>Scene 0: analytics, then the country list is read and the menu opens.</summary>
	public static void BootScene()
	{
		Go("Preload", null, 0, 0, 0).AddComponent<Preload>();
		GameObject bar = Go("ProgressBar", null, 0, 0, 0);
		bar.AddComponent<sceneprogressBarScript>().scene0 = bar.AddComponent<UIProgressBar>();
	}

	/// <summary>The loading screen between the menu and the levels.</summary>
	public static void TransitionScene()
	{
		GameObject t = Go("Transition", null, 0, 0, 0);
		t.AddComponent<Transition>().progressBar = t.AddComponent<UIProgressBar>();
		Label("Loading", null, 0, -2, 0).gameObject.AddComponent<Loading>();
	}

	/// <summary>Scene 14: the names roll up, then back to the title.</summary>
	public static void NameRollScene()
	{
		Transform end = Go("NameEnd", null, 0, 300, 0).transform;
		Piece("NameBackground", null, 0, 0, 0).AddComponent<nameBackgroundScript>().end = end;
	}

	/// <summary>
	/// Scene 1: title (camera at z -10 looking at z 0), car select (camera moved to x 100 along
	/// path "1") and level select (camera turned to the level screen at x 120).
	/// </summary>
	public static void MenuScene()
	{
		Data data = Go("Data", null, 0, 0, 0).AddComponent<Data>();
		data.levelNum = 12;
		data.carNum = 5;
		Go("XML", null, 0, 0, 0).AddComponent<XMlScript>().crowd = "crowd";

		GameObject cam = Go("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		iTweenPath path = Go("CameraPath", null, 0, 0, 0).AddComponent<iTweenPath>();
		path.pathName = "1";
		path.nodes = new List<Vector3> { new Vector3(0, 0, -10), new Vector3(50, 0, -10), new Vector3(100, 0, -10) };
		Go("SelectCarLookAt", null, 100, 0, 0);
		GameObject screen = Piece("LevelScreen", null, 120, 0, -10);
		cameraPathScript camPath = cam.AddComponent<cameraPathScript>();
		camPath.iTweenEvevtScript = cam.AddComponent<iTweenEvent>();
		camPath.screen = screen;

		GameObject menu = Go("ButtonScript", null, 0, 0, 0);
		ButtonScript bs = menu.AddComponent<ButtonScript>();
		bs.camera = cam;
		bs.screen = screen;
		bs.menu_perss = Sound(menu, "click", 0.2f);
		bs.audio = new Material[] { Mat("audioOff"), Mat("audioOn") };

		// Title
		GameObject background = Piece("Menu", null, 0, 0, 1);
		MainMenuFadeScript fade = background.AddComponent<MainMenuFadeScript>();
		fade.m_MenuMaterial = background.renderer.material;
		fade.mainMenu = background;
		Transform title = Piece("Title", null, 0, 8, 0).transform;
		TitleMoveScript move = Go("TitleMove", null, 0, 0, 0).AddComponent<TitleMoveScript>();
		move.game = title;
		move.endGame = Go("TitleEnd", null, 0, 3, 0).transform;
		UIButton play = Button("Play", null, 0, -3, 0, bs, "clickStartButton");
		bs.startButton = play.gameObject;
		Localized("PlayText", play.transform, "Play", "Play", "Spielen", "Jouer", "Asobu");
		UIButton audio = Button("AudioButton", null, 8, -5, 0, bs, "clickAudioStopButton");
		bs.audioButton = audio.transform;
		Button("PortalLink", null, -4, -5, 0, bs, "LineAGame");
		UIButton a10 = Button("A10Logo", null, 4, -5, 0, null, "linkEVTENIX");
		a10.scriptWithMethodToInvoke = a10.gameObject.AddComponent<logoA10Script>();

		UIButton more = Button("MoreGames", null, -8, -5, 0, null, "ClickMoreGame");
		Localized("MoreGamesText", more.transform, "More games", "More games", "Mehr Spiele", "Plus de jeux", "Motto geemu");

		// Country: the flag list and the logo of the chosen country
		GameObject countryName = Label("CountryName", null, 4, 4, 0).gameObject;
		Transform flags = Go("Flags", null, 0, 0, 0).transform;
		foreach (string c in Countries)
			Piece(c, flags, 0, 0, 0);
		creatFlagButtonScript list = Go("FlagList", null, 0, 0, 0).AddComponent<creatFlagButtonScript>();
		UIButton flagButton = Button("FlagButton", null, -8, 0, 0, list, "");
		flagButton.transform.localScale = Vector3.one;
		flagButton.tag = "flagButton";
		list.flag = flags;
		list.button = flagButton.gameObject;
		list.countryName = countryName;
		list.moreGame = more.gameObject;
		list.distance = 1.5f;
		list.rightDistance = 6;
		// The bar under the flag and the logo; the logo sits 100 left of it.
		GameObject bottom = Piece("LogoBottom", null, 104, 4.5f, 0);
		GameObject flag = Go("Flag", null, 7, 4, 0);
		flag.AddComponent<BoxCollider>();
		flagScript fs = flag.AddComponent<flagScript>();
		fs.countryPic = Piece("FlagPic", flag.transform, 7, 4, 0).transform;
		fs.bottom = bottom;
		fs.countryName = countryName;
		GameObject logos = Go("crowd", null, 0, 0, 0);
		foreach (string c in Countries)
			Button(c, logos.transform, 0, 0, 0, null, "");
		Engine.Prefab(logos);
		LogoScript logo = Go("Logo", null, 0, 0, 0).AddComponent<LogoScript>();
		logo.logos = new GameObject[] { logos };
		logo.scriptWithMethodToInvoke = logo;
		logo.bottom = bottom;

		// Car select: five cars, two of them with a colour box, the collected blocks, the cost panel
		GameObject[] carModels = new GameObject[5];
		Transform[] boxes = new Transform[2];
		int[][] boxColours = { new int[] { 1, 2 }, new int[] { 1, 3 } };
		for (int i = 0; i < 5; i++) {
			carModels[i] = Piece("Car" + (i + 1), null, 100, -2, 0);
			carModels[i].AddComponent<Rotate>().carNum = i;
			if (i != 1 && i != 2)
				continue;
			// Cars 2 and 3 (indices 1 and 2) carry a box: one block per colour they are paid with.
			boxes[i - 1] = Go("ColorBox" + (i + 1), carModels[i].transform, 100, 1, -2).transform;
			for (int b = 0; b < boxColours[i - 1].Length; b++) {
				GameObject block = Piece("Car" + (i + 1) + "Block" + (b + 1), boxes[i - 1], 100, 1, -2);
				block.layer = 12;
				block.AddComponent<ColorBoxColliderScript>().colorNum = boxColours[i - 1][b];
			}
		}
		SpriteText[] counts = new SpriteText[6];
		for (int i = 0; i < 6; i++)
			counts[i] = Label("Blocks" + (i + 1), null, 93 + 2 * i, 5, 0);
		// Wakes after the blocks and before the cars are hidden.
		NewColorBoxMainScript box = Go("ColorBox", null, 0, 0, 0).AddComponent<NewColorBoxMainScript>();
		box.cube = boxes;
		box.startPosition = Go("ColorBoxStart", null, 100, 1, -2);
		box.text1 = counts[0];
		box.text2 = counts[1];
		box.text3 = counts[2];
		box.text4 = counts[3];
		box.text5 = counts[4];
		box.text6 = counts[5];
		Go("ColorBoxCompose", null, 0, 0, 0).AddComponent<ColorCubeComposeScript>().colorCube = box;

		// selectCar first: a purchase is saved before SelectCarScript redraws the lock in that frame.
		GameObject carSelect = Go("CarSelect", null, 0, 0, 0);
		selectCar sc = carSelect.AddComponent<selectCar>();
		SelectCarScript cars = carSelect.AddComponent<SelectCarScript>();
		cars.carGameObject = carModels;
		cars.colorBlockX = new Transform[6];
		cars.blockNumXSign = new Transform[6];
		cars.colorNumX = new SpriteText[6];
		cars.multiplicationSign = new Transform[6];
		// The lock over a locked car, with its Buy button and the cost pieces: hidden with it, and
		// with the car select screen (UIPlus).
		GameObject carLock = Piece("CarLock", null, 100, -2, -1);
		cars.unlockPicture = carLock;
		UIButton buy = Button("Buy", carLock.transform, 100, -4, 0, bs, "UnlockCarButton");
		for (int i = 0; i < 6; i++) {
			cars.colorBlockX[i] = Hidden(Piece("CostBlock" + (i + 1), carLock.transform, 0, 0, 0)).transform;
			cars.colorNumX[i] = Label("Cost" + (i + 1), carLock.transform, 0, 0, 0);
			cars.colorNumX[i].gameObject.AddComponent<MeshRenderer>();
			cars.blockNumXSign[i] = Hidden(cars.colorNumX[i].gameObject).transform;
			cars.multiplicationSign[i] = Hidden(Piece("Times" + (i + 1), carLock.transform, 0, 0, 0)).transform;
		}
		cars.colorBlockXStart = Go("CostStart", null, 104, -2, 0).transform;
		cars.blockXDis = 1.2f;
		cars.signDisX = 4;
		cars.typefaceColor = new Material[] { Mat("held"), Mat("short") };
		UIButton carLeft = Button("CarLeft", null, 93, 0, 0, bs, "clickLeftButtonInCar");
		UIButton carRight = Button("CarRight", null, 107, 0, 0, bs, "clickRightButtonInCar");
		UIButton carOK = Button("CarOK", null, 104, -4, 0, bs, "clickOkButtonInCar");
		UIButton carBack = Button("CarBack", null, 96, -4, 0, bs, "clickBackButtonInCar");
		cars.buttonState = carOK.gameObject.AddComponent<buttonStateScript>();
		buy.gameObject.AddComponent<buyButtonShakeScript>().distance = 0.3f;
		buy.gameObject.AddComponent<buyButtonscaleScript>();
		sc.colorNums = counts;
		sc.enterSelectCar = true;
		sc.lockLoop = new Material[] { Mat("lock"), Mat("lockLit") };
		sc.lockButton = carLock.transform;
		sc.buyButton = buy.gameObject.AddComponent<buttonStateScript>();

		// Level select, on the level screen the camera turns to (screen right is -z)
		levelScript ls = Go("LevelSelect", null, 0, 0, 0).AddComponent<levelScript>();
		ls.picture = Piece("LevelPicture", null, 119, 1, -10);
		ls.unlockpicture = Piece("LevelLock", null, 118.5f, 1, -10);
		ls.levelMaterial = new Material[12];
		for (int i = 0; i < 12; i++)
			ls.levelMaterial[i] = Mat("level" + (i + 1));
		ls.level = Text("LevelNumber", null, 119, 6, -10);
		ls.scoreMaxText = Text("LevelBest", null, 119, -3, -10);
		ls.scoreText = new GUIText[] { Text("Star2Score", null, 119, -4, -12), Text("Star3Score", null, 119, -4, -8) };
		ls.starOff = new Transform[3];
		ls.starOn = new Transform[3];
		for (int i = 0; i < 3; i++) {
			ls.starOff[i] = Piece("StarOff" + (i + 1), null, 119, 4, -12 + 2 * i).transform;
			ls.starOn[i] = Piece("StarOn" + (i + 1), null, 118.9f, 4, -12 + 2 * i).transform;
		}
		UIButton levelLeft = Button("LevelLeft", null, 119, 0, -2, bs, "clickLeftButtonInLevel");
		UIButton levelRight = Button("LevelRight", null, 119, 0, -18, bs, "clickRightButtonInLevel");
		UIButton levelOK = Button("LevelOK", null, 119, -7, -13, bs, "clickOkButtonInLevel");
		UIButton levelBack = Button("LevelBack", null, 119, -7, -7, bs, "clickBackButtonInLevel");
		ls.levelState = levelOK.gameObject.AddComponent<levelStateScript>();

		List<GameObject> levelParts = new List<GameObject> { ls.picture, ls.level.gameObject, ls.scoreMaxText.gameObject,
			ls.scoreText[0].gameObject, ls.scoreText[1].gameObject, levelLeft.gameObject, levelRight.gameObject, levelOK.gameObject, levelBack.gameObject };
		List<Transform> stars = new List<Transform>(ls.starOff);
		stars.AddRange(ls.starOn);
		foreach (Transform s in stars)
			levelParts.Add(s.gameObject);

		// Shown while Transition still streams; loads it when done.
		GameObject bar = Go("ProgressBar", null, 110, -5, -10);
		ProgressBarScript pb = bar.AddComponent<ProgressBarScript>();
		pb.game = bar.AddComponent<UIProgressBar>();
		pb.selectLevel = levelParts.ToArray();
		bs.progressBar = Hidden(bar);

		GameObject music = Go("GUIMusic", null, 0, 0, 0);
		music.AddComponent<GUIMusicScript>().GUIMusic = Clip("menu", 30);

		// Last: its Awake shows the first car and hides the car and level screens.
		UIPlusScript plus = Go("UIPlus", null, 0, 0, 0).AddComponent<UIPlusScript>();
		more.scriptWithMethodToInvoke = plus;
		plus.selectCar = new GameObject[] { carLeft.gameObject, carRight.gameObject, carOK.gameObject, carBack.gameObject, carLock,
			counts[0].gameObject, counts[1].gameObject, counts[2].gameObject, counts[3].gameObject, counts[4].gameObject, counts[5].gameObject };
		plus.selectLevel = levelParts.ToArray();
		plus.play = play.gameObject;
		plus.car = carModels[0];
		plus.selectcar = sc;
		plus.buttonScript = bs;
		plus.title = title;
		plus.screen = screen;
		plus.camera = cam;
		plus.star = stars.ToArray();
		plus.audio = new AudioSource[] { Sound(plus.gameObject, "menuLoop", 40) };
		plus.buttons = new Transform[] { play.transform, carOK.transform, carBack.transform, levelOK.transform, levelBack.transform };
		plus.leftAndRight = new Transform[] { carLeft.transform, carRight.transform, levelLeft.transform, levelRight.transform };
		foreach (Transform b in plus.buttons)
			b.gameObject.AddComponent<ButtonscaleScript>();
		foreach (Transform b in plus.leftAndRight)
			b.gameObject.AddComponent<leftAndRightscaleScript>();
		// After UIPlus, which hides Play on the first frame: the shake starts once Play shows.
		play.gameObject.AddComponent<buttonShakeScript>().distance = 0.3f;
	}

	static GameObject Go(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		go.active = false;
		return go;
	}

	// Something seen: a mesh with its own blank material.
	static GameObject Piece(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = Go(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>().material = Mat(name);
		return go;
	}

	// A menu button: a piece the pointer can hover, its taps sent to target.method.
	static UIButton Button(string name, Transform parent, float x, float y, float z, MonoBehaviour target, string method)
	{
		GameObject go = Piece(name, parent, x, y, z);
		go.transform.localScale = new Vector3(ButtonSize, ButtonSize, 1);
		go.AddComponent<BoxCollider>();
		UIButton b = go.AddComponent<UIButton>();
		b.scriptWithMethodToInvoke = target;
		b.methodToInvoke = method;
		return b;
	}

	static SpriteText Label(string name, Transform parent, float x, float y, float z)
	{
		return Go(name, parent, x, y, z).AddComponent<SpriteText>();
	}

	static GUIText Text(string name, Transform parent, float x, float y, float z)
	{
		return Go(name, parent, x, y, z).AddComponent<GUIText>();
	}

	// A label in the chosen country's language (1-based, as in country.xml).
	static void Localized(string name, Transform parent, params string[] content)
	{
		Text(name, parent, parent.position.x, parent.position.y, parent.position.z).gameObject.AddComponent<FontControl>().content = content;
	}

	static Material Mat(string name)
	{
		Material m = new Material();
		m.name = name;
		return m;
	}

	internal static AudioClip Clip(string name, float seconds)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = seconds;
		return clip;
	}

	static AudioSource Sound(GameObject go, string name, float seconds)
	{
		AudioSource s = go.AddComponent<AudioSource>();
		s.clip = Clip(name, seconds);
		return s;
	}
}

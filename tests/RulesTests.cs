// The pieces no known scene holds, each placed as a scene would place it, and the rules the game
// rests on, run through the engine in the test's own load context.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test calls Scene to load a new scene holding a Data object and whatever the test needs. It
/// then steps the engine by frames and reads results from component fields, static fields,
/// PlayerPrefs and the log. Many of the values read are static fields.
/// </summary>
public class RulesTests
{
	/// <summary>
	/// Every scene's output goes here, one writer per test instance; tests search it for printed
	/// lines and for exceptions.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	// Loads a new scene: Data (12 levels, 5 cars), then what build adds; PlayerPrefs in prefs.
	void Scene(Action build = null, string prefs = null)
	{
		// Out, PrefsPath and timeScale are engine-wide, so each load sets them again; the timer
		// test leaves timeScale at 600.
		Engine.Out = log;
		// Each load gets a new prefs file unless one is given, so only the Data test reloads
		// earlier saves.
		Engine.PrefsPath = prefs ?? GameRun.NewPrefsFile();
		Time.timeScale = 1;
		Engine.RegisterScene(90, "Rules", () => {
			// Data is created before build's objects, with 12 levels and 5 cars.
			Data data = new GameObject("Data").AddComponent<Data>();
			data.levelNum = 12;
			data.carNum = 5;
			if (build != null)
				build();
		});
		Engine.LoadScene(90);
	}

	/// <summary>
	/// By the timer test's numbers, one frame is 1/60 s of game time at timeScale 1.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	// Lets a test read which animation a sprite plays.
	class SpriteProbe : PackedSprite
	{
		/// <summary>
		/// Exposes the protected curAnim, so tests can check which animation Init chose.
		/// </summary>
		public int Anim { get { return curAnim; } }
	}

	[Fact]
	public void ScoreKeepingAndResultScreens()
	{
		MainGUIScript gui = null;
		Scene(() => {
			gui = Add<MainGUIScript>("MainGUI");
			gui.timeAmount = 60;
			Add<WinScript>("Win");
			Add<FailScript>("Fail");
		});
		// The selectors store into Controller, which reads them back.
		MainGUIScript.selectLevel(1);
		MainGUIScript.selectCar(3);
		Assert.Equal(new[] { 1, 3 }, new[] { Controller.GetCurSelectedLevel(), Controller.GetCurSelectedCar() });
		MainGUIScript.allScore = 300;
		gui.acountScore();
		MainGUIScript.allScore = 100;
		// acountScore keeps the best score: 300 then 100 leaves 300.
		gui.acountScore();
		Assert.Equal(300, MainGUIScript.getMaxScore());
		// currentTime 61 is past timeAmount 60, and one frame is enough for the log to show Win,
		// Fail and GameOver.
		MainGUIScript.currentTime = 61;
		Frames(1);
		// Lines are trimmed, so line endings and padding don't affect the match.
		string[] lines = log.ToString().Split('\n').Select(l => l.Trim()).ToArray();
		Assert.Contains("Win", lines);
		Assert.Contains("Fail", lines);
		Assert.Contains("GameOver", lines);
	}

	[Fact]
	public void MenuPathColourGridAndPickUndo()
	{
		GameObject rc = null, grid = null, picked = null;
		Scene(() => {
			picked = new GameObject("Picked");
			iTweenPath path = Add<iTweenPath>("RCPath");
			path.pathName = "RC Car Path";
			// The path's two nodes lie ten units apart at z = 10; after 150 frames, 2.5 s, RCCar
			// must sit on the last one.
			path.nodes.Add(new Vector3(0, 0, 10));
			path.nodes.Add(new Vector3(10, 0, 10));
			rc = new GameObject("RCCar");
			rc.AddComponent<MenuMainScript>().iTweenEvevtScript = rc.AddComponent<iTweenEvent>();
			// A grid of two columns: three cells of size 1 under a parent of scale 2.
			grid = new GameObject("Grid");
			grid.transform.localScale = new Vector3(2, 2, 2);
			for (int i = 0; i < 3; i++) {
				Transform cell = new GameObject("Cell" + i).transform;
				cell.parent = grid.transform;
				cell.localScale = Vector3.one;
			}
			ColorBoxScript box = Add<ColorBoxScript>("ColorBox");
			box.startPosition = new GameObject("Start");
			box.cube = grid;
			box.rowNum = 2;
			box.columnNum = 2;
			Add<ColorBoxMainScript>("ColorBoxMain").cubeNum = 5;
		});
		Frames(150);
		Assert.True(Vector3.Distance(new Vector3(10, 0, 10), rc.transform.position) < 0.01f);
		// GetComponentsInChildren lists the grid's own transform first, so Skip(1) leaves the
		// three cells.
		Transform[] cells = grid.GetComponentsInChildren<Transform>().Skip(1).ToArray();
		// Each cell is 1 wide under scale 2, so steps are 2. Cells 0 and 1 fill the two-column
		// row, and cell 2 starts the next row at y 2.
		Assert.Equal(new[] { Vector3.zero, new Vector3(2, 0, 0), new Vector3(0, 2, 0) }, cells.Select(c => c.position));

		// An undo with no pick before it is dropped. A pick (its cube hidden) takes one block of
		// its colour; undo puts it back and shows it.
		ColorBoxMainScript.revocation = true;
		// CubeNum is still 5 below, so this undo with nothing picked changed nothing.
		Frames(1);
		picked.active = false;
		ColorBoxMainScript.currentCube = picked;
		ColorBoxMainScript.currentColorCubeNum = 2;
		Frames(2);
		// The pick took one cube, 5 to 4, and one of colour 2, leaving 2.
		Assert.Equal(new[] { 4, 2 }, new[] { ColorBoxMainScript.CubeNum, ColorBoxMainScript.colorCube[2] });
		ColorBoxMainScript.revocation = true;
		Frames(1);
		// Undo brings back both counts, 4 to 5 and 2 to 3, and re-activates the picked cube.
		Assert.Equal(new[] { 5, 3 }, new[] { ColorBoxMainScript.CubeNum, ColorBoxMainScript.colorCube[2] });
		Assert.True(picked.active);
	}

	[Fact]
	public void MusicSwitchesCallbacksAndCornerPlacement()
	{
		GameMusicScript game = null;
		MusicScript menu = null;
		CallbackExample callback = null;
		AudioPosControl corner = null;
		Scene(() => {
			game = Add<GameMusicScript>("GameMusic");
			game.gameMusic = new AudioClip();
			game.carMusic = new AudioClip();
			AudioSource source = Add<AudioSource>("Music");
			source.clip = new AudioClip();
			source.loop = true;
			menu = source.gameObject.AddComponent<MusicScript>();
			callback = Add<AudioSource>("Callback").gameObject.AddComponent<CallbackExample>();
			callback.gameObject.AddComponent<MeshRenderer>().material = new Material();
			Add<Camera>("GUICamera").orthographicSize = 300;
			corner = Add<AudioPosControl>("AudioPos");
		});
		Frames(1);
		// GameMusic starts its game clip on the first frame.
		Assert.True(game.gamemusic.isPlaying);
		// The car clip plays from the second AudioSource on the GameMusic object.
		AudioSource car = game.gameObject.GetComponents<AudioSource>()[1];
		GameMusicScript.SetCarMusic(true);
		Frames(1);
		Assert.True(car.isPlaying);
		GameMusicScript.SetCarMusic(false);
		Frames(1);
		Assert.False(car.isPlaying);

		Assert.True(menu.audio.isPlaying);
		// Setting judge stops the menu music on the next frame.
		MusicScript.judge = true;
		Frames(1);
		Assert.False(menu.audio.isPlaying);

		// PlaySound takes its volume as text: "0.5" becomes 0.5.
		callback.gameObject.SendMessage("PlaySound", "0.5");
		callback.gameObject.SendMessage("ChangeToYellow");
		Assert.Equal(0.5f, callback.audio.volume);
		Assert.Equal(Color.yellow, callback.renderer.material.color);
		Assert.Contains("called back", log.ToString());
		// Top-left of a 960x600 screen shown 300 units high: half width 480.
		Assert.Equal(new Vector3(-465, 288, 100), corner.transform.localPosition);
	}

	[Fact]
	public void AdvertDebrisRotatorsSpriteAndGizmos()
	{
		Transform spinner = null, word = null;
		wordRotate words = null;
		SpriteProbe sprite = null;
		GameObject platform = null, door = null, debris = null;
		Scene(() => {
			Add<Advertisement>("Advert").gameObject.AddComponent<MeshRenderer>().material = new Material();
			// Debris dropped on the ground clears away five seconds after it lands.
			Add<BoxCollider>("Ground").transform.localScale = new Vector3(10, 1, 10);
			debris = Add<BoxCollider>("Debris").gameObject;
			debris.transform.position = new Vector3(-3, 2, 0);
			debris.AddComponent<Rigidbody>();
			debris.AddComponent<blockController>();
			spinner = Add<Rotate>("Spinner").transform;
			words = Add<wordRotate>("Title");
			word = new GameObject("Word").transform;
			word.eulerAngles = new Vector3(20, 0, 0);
			words.word = new[] { word };
			sprite = Add<SpriteProbe>("Puppet");
			sprite.gameObject.AddComponent<test>();
			MovingPlatform slider = Add<MovingPlatform>("Platform");
			slider.distance = 1;
			slider.speed = 0.7f;
			slider.stayTime = 10;
			platform = slider.gameObject;
			door = Add<OrgansDoor>("Door").gameObject;
			door.GetComponent<OrgansDoor>().left = Add<OrgansSubDoor>("Left").transform;
			door.GetComponent<OrgansDoor>().right = Add<OrgansSubDoor>("Right").transform;
			door.GetComponent<OrgansDoor>().left.parent = door.transform;
			door.GetComponent<OrgansDoor>().right.parent = door.transform;
		});
		words.StartRotate();
		// 60 frames is one second of game time.
		Frames(60);
		// No network here: the advert prints its address and the download's error.
		Assert.Contains("http://www.ads.example/Advertisement.png", log.ToString());
		// The failed download is only printed; the last check finds no exception in the log.
		Assert.Contains("Couldn't resolve host", log.ToString());
		// Spinner has turned 50 degrees on y after one second.
		Assert.Equal(50f, spinner.eulerAngles.y, 1);
		// After one second the word is back within a degree of its 20-degree starting tilt.
		Assert.True(Quaternion.Angle(Quaternion.Euler(20, 0, 0), word.rotation) < 1);
		Assert.True(debris != null);
		Frames(300);
		// After 300 more frames, five seconds, the debris has been destroyed.
		Assert.True(debris == null);
		// The platform's last step of a leg lands on the end point, where it waits.
		Assert.Equal(1f, platform.transform.position.x, 4);

		sprite.gameObject.SendMessage("Init");
		// The test component's Init switched the puppet to animation 3.
		Assert.Equal(3, sprite.Anim);
		platform.SendMessage("OnDrawGizmosSelected");
		// Gizmos.color holds the last colour set, so each check reads the gizmo drawn just before
		// it.
		Assert.Equal(Color.red, Gizmos.color);
		door.SendMessage("OnDrawGizmosSelected");
		door.GetComponent<OrgansDoor>().left.gameObject.SendMessage("OnDrawGizmosSelected");
		Assert.Equal(Color.blue, Gizmos.color);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void DataSavesDefaultsOnFirstLaunchAndReadsThemBackLater()
	{
		// The same file is loaded twice: the first launch writes defaults, and the second Scene
		// reads back what the Controller calls saved.
		string prefs = GameRun.NewPrefsFile();
		Scene(null, prefs);
		// The first car has all its blocks; settings get their defaults.
		Assert.Equal(new[] { int.MaxValue, 0, 1 }, new[] { PlayerPrefs.GetInt("carLockedBlock1"),
			PlayerPrefs.GetInt("carLockedBlock2"), PlayerPrefs.GetInt("ControlType") });
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("TiltSensitivity"));

		// Level index 2 gets score 2250, and unlocking opens index 3, stored as level4.
		// CollectBlock puts 7 in colour index 4.
		Controller.SetCurSelectedLevel(2);
		Controller.SetLevelScore(2250);
		Controller.UnLockLevel();
		Controller.CollectBlock(4, 7);
		Scene(null, prefs);
		// Level index 3 is open but unplayed, so its score reads -1.
		Assert.Equal(new[] { 2250, -1 }, new[] { Controller.GetLevelScore(2), Controller.GetLevelScore(3) });
		// Level 1, open by default, plus the one just unlocked: 1, 0, 0, 1, 0.
		Assert.Equal(new[] { 1, 0, 0, 1, 0 }, Controller.GetLevelLockState().Take(5));
		Assert.Equal(7, Controller.GetCollectedBlock()[4]);
		Assert.Equal(1, Data.GetControlType());
		// No key was missing when the defaults were read back.
		Assert.DoesNotContain("doesn't exist", log.ToString());
	}

	[Fact]
	public void BlockCountsStopAt99AndCarBlocksAddUpAsBits()
	{
		Scene();
		Controller.CollectBlock(0, 97);
		Controller.CollectBlock(0, 5);
		// 97 + 5 = 102 is held at 99.
		Assert.Equal(99, Controller.GetCollectedBlock()[0]);
		Controller.UseBlock(0);
		Controller.UseBlock(0, 8);
		// 99 - 1 - 8 = 90. The keys count colours from 1, so index 0 is blockCollected1.
		Assert.Equal(90, PlayerPrefs.GetInt("blockCollected1"));

		Controller.UnlockCarBlock(2, 0);
		Controller.UnlockCarBlock(2, 2);
		Controller.UnlockCarBlock(2, 1);
		// Each call sets bit b of car index 2's entry: bits 0, 2 and 1 give 1 + 4 + 2 = 7, in any
		// order.
		Assert.Equal(7, PlayerPrefs.GetInt("carLockedBlock3"));
		Assert.Equal(new[] { 1, 1, 1, 0 }, Enumerable.Range(0, 4).Select(b => Controller.GetCarLockedBlockState(2, b)));
		// Car 1's default of int.MaxValue has bit 30 set, while car 2 starts at 0.
		Assert.Equal(new[] { 1, 0 }, new[] { Controller.GetCarLockedBlockState(0, 30), Controller.GetCarLockedBlockState(1, 0) });
	}

	[Fact]
	public void StarsFollowTheLevelsRequirements()
	{
		Scene();
		// Level 1 asks 2300 for two stars and 2500 for three; -1 is unplayed.
		int[] scores = { -1, 0, 2299, 2300, 2499, 2500 };
		// -1 gives 0 stars; 0 to 2299 gives 1; 2300 to 2499 gives 2; from 2500 it gives 3.
		Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, scores.Select(s => Controller.GetLevelStar(0, s)));
		// Without arguments: the selected level's saved score; level 4 gives three stars at 2300.
		Controller.SetCurSelectedLevel(3);
		// Level index 3 is unplayed, so it gives 0 stars until it is scored.
		Assert.Equal(0, Controller.GetLevelStar());
		Controller.SetLevelScore(2300);
		// 2300 earns three stars on level index 3, so its three-star mark is at most 2300.
		Assert.Equal(3, Controller.GetLevelStar());
	}

	[Fact]
	public void UnLockLevelOpensTheNextOneButTheLastHasNone()
	{
		Scene();
		Controller.SetCurSelectedLevel(4);
		Controller.UnLockLevel();
		// Selected index 4 opens index 5, stored under the 1-based key level6.
		Assert.Equal(1, PlayerPrefs.GetInt("level6"));
		Controller.SetCurSelectedLevel(11);
		Controller.UnLockLevel();
		// Index 11 is the last of 12, so nothing opens: the sum stays 2, for level 1 and level 6.
		Assert.Equal(2, Controller.GetLevelLockState().Sum());
		Assert.False(PlayerPrefs.HasKey("level13"));
	}

	[Fact]
	public void LevelAndCarArrowsWrapAround()
	{
		ButtonScript buttons = null;
		Scene(() => buttons = Add<ButtonScript>("Buttons"));
		// With levelNum 11, right lands on 0 and left from there wraps back to 11.
		ButtonScript.levelNum = 11;
		buttons.clickRightButtonInLevel();
		Assert.Equal(0, levelScript.levelNumber);
		buttons.clickLeftButtonInLevel();
		Assert.Equal(11, levelScript.levelNumber);
		ButtonScript.carNum = 4;
		buttons.clickRightButtonInCar();
		// SelectCarScript and selectCar keep the car index in two statics, and both move together.
		Assert.Equal(new[] { 0, 0 }, new[] { SelectCarScript.carNumber, selectCar.carNum });
		buttons.clickLeftButtonInCar();
		Assert.Equal(new[] { 4, 4 }, new[] { SelectCarScript.carNumber, selectCar.carNum });
	}

	[Fact]
	public void TimerShowsMinutesOrHoursAndCapsTheResultAtFiveMinutes()
	{
		Timer timer = null;
		Scene(() => {
			timer = Add<Timer>("Timer");
			timer.textTimer = timer.gameObject.AddComponent<SpriteText>();
		});
		// 1303 frames at timeScale 3 is 1303 / 60 × 3 ≈ 65.15 s, shown as 1:05.1.
		timer.StartTiming();
		Time.timeScale = 3;
		Frames(1303);
		Assert.Equal("1:05.1", timer.textTimer.Text);
		Time.timeScale = 600;
		// 366 frames at 600 add 3660 s, about 3725 s in all, so the hour field appears: 1:02:05.
		Frames(366);
		Assert.Matches(@"^1:02:05\.\d$", timer.textTimer.Text);
		timer.EndTiming();
		// After EndTiming, the result text caps at five minutes although over an hour ran.
		Assert.Equal("5:00.0", timer.GetTimeText());
		timer.ResetTime();
		Frames(5);
		// Five frames at 600 would be 50 s, so reading 0:00.0 shows the clock is not running after
		// EndTiming and ResetTime.
		Assert.Equal("0:00.0", timer.textTimer.Text);
	}

	[Fact]
	public void BuyButtonIsEnabledOnlyWhenEveryColourIsAffordable()
	{
		selectCar shop = null;
		UIButton buy = null;
		Scene(() => {
			shop = Add<selectCar>("Shop");
			shop.enterSelectCar = true;
			shop.colorNums = Enumerable.Range(0, 6).Select(i => Add<SpriteText>("Count" + i)).ToArray();
			shop.lockButton = Add<MeshRenderer>("Lock").transform;
			shop.lockLoop = new Material[2];
			buy = Add<UIButton>("Buy");
			shop.buyButton = buy.gameObject.AddComponent<buttonStateScript>();
		});
		// The second car costs 15 of each of the first two colours.
		Controller.CollectBlock(0, 15);
		// 14 of colour 2 is one short of the 15 it costs.
		Controller.CollectBlock(1, 14);
		selectCar.carNum = 1;
		// judge makes selectCar recheck the shown car on the next frame, so it is set again before
		// each check.
		selectCar.judge = true;
		Frames(1);
		Assert.False(buy.controlIsEnabled);
		Controller.CollectBlock(1, 1);
		selectCar.judge = true;
		Frames(1);
		Assert.True(buy.controlIsEnabled);
		Assert.Equal("15", shop.colorNums[1].Text);
	}

	[Fact]
	public void RoadPointSidesAndTheWrongWayAngle()
	{
		WrongWayScript wrong = null;
		RoadPointScript point = null;
		Transform car = null;
		Scene(() => {
			Add<Camera>("UICamera").orthographic = true;
			wrong = Add<WrongWayScript>("wrongWay");
			// The two road points sit at z 0 and 10 under normalRoad, named roadPoint1 and
			// roadPoint2.
			wrong.normal = new GameObject("normalRoad");
			for (int i = 0; i < 2; i++) {
				point = Add<RoadPointScript>("roadPoint" + (i + 1));
				point.transform.parent = wrong.normal.transform;
				point.transform.position = new Vector3(0, 0, 10 * i);
			}
			wrong.wrongWayText = new GameObject("WrongWayText").transform;
			car = new GameObject("Car").transform;
			car.tag = "Car";
		});
		Frames(1);
		// Leaving the second point ahead of it (local z > 0) is "front"; level with it, "behind".
		Collider body = Add<BoxCollider>("Body");
		body.transform.position = new Vector3(0, 0, 10.5f);
		// The body leaves roadPoint2 0.5 ahead of it.
		point.gameObject.SendMessage("OnTriggerExit", body);
		Assert.True(WrongWayScript.front && !WrongWayScript.behind);
		// Level with the point, local z is 0, which counts as behind: only a positive z is front.
		body.transform.position = new Vector3(0, 0, 10);
		point.gameObject.SendMessage("OnTriggerExit", body);
		Assert.True(WrongWayScript.behind && !WrongWayScript.front);
		// Both static indices read 1 after the exits at the second point.
		Assert.Equal("1 1", WrongWayScript.currentSelectRoad + " " + WrongWayScript.currentSelectNum);

		// Under 80 degrees from the way back along the road is the wrong way.
		car.eulerAngles = new Vector3(0, 101, 0);
		// The road runs along +z, so the way back faces yaw 180. 101 is 79 degrees from it, under
		// 80, so after two frames the warning shows.
		Frames(2);
		Assert.True(wrong.wrongWayTime > 0 && wrong.wrongWayText.gameObject.active);
		car.eulerAngles = new Vector3(0, 99, 0);
		// At 99 the gap is 81 degrees; one frame clears the timer and hides the text.
		Frames(1);
		Assert.True(wrong.wrongWayTime == 0 && !wrong.wrongWayText.gameObject.active);
	}
}

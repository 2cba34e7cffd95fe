// A level played from the menu on the host's test track, then the level rules it rests on. The
// track (host/LevelScene.cs) runs along +z: coins at z 6-12, the colour-block crate at 15, the gap
// left of the road at z 20-35, the checkpoint at 45, the doors at 60, the finish at 165; the car
// tops out at 20 m/s (71 km/h).
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class LevelTests
{
	// Title, car select, level select (level 1), start.
	static readonly string[] ToLevel1 = { "wait 3", "press Return", "wait 3", "press Return", "wait 2", "press Return", "wait 6" };

	static GameRun Level1()
	{
		GameRun run = new GameRun();
		run.Run(ToLevel1);
		return run;
	}

	// Level 1 past its tutorial and countdown: the car drives.
	static GameRun Driving()
	{
		GameRun run = Level1();
		run.Run("press Return", "wait 3.2");
		return run;
	}

	// The label's text as the screen shows it, or null when it is not shown; "shown" gives what a
	// camera shows.
	static string Label(GameRun run, string name)
	{
		foreach (string line in run.Run("screen").Split('\n'))
			if (line.StartsWith(name + ": "))
				return line.Substring(name.Length + 2).TrimEnd('\r');
		return null;
	}

	static dynamic Car(GameRun run)
	{
		return run.Find("Car1(Clone)");
	}

	static float Z(GameRun run)
	{
		return Car(run).transform.position.z;
	}

	// The object's component of the named type (game or stand-in).
	static dynamic Get(GameRun run, dynamic go, string type)
	{
		return go.GetComponent(run.Type(type));
	}

	// A full retry: the countdown again, with the car, coins and timer back at the start.
	static void AssertCountingDownAtTheStart(GameRun run)
	{
		Assert.Equal("3", Label(run, "Countdown"));
		Assert.Equal("0", Label(run, "Coins"));
		Assert.Equal("0:00.0", Label(run, "Timer"));
		Assert.Equal(0f, Z(run));
	}

	static string Prefs(GameRun run)
	{
		return File.ReadAllText(run.PrefsFile);
	}

	[Fact]
	public void TutorialThenCountdownStartsInputAndTimer()
	{
		GameRun run = Level1();
		Assert.NotNull(Label(run, "Tutorial"));
		Assert.Equal(0f, Z(run));
		run.Run("press Return", "wait 0.2");
		Assert.Null(Label(run, "Tutorial"));
		Assert.Equal("3", Label(run, "Countdown"));
		run.Run("hold UpArrow 1");
		Assert.Equal("2", Label(run, "Countdown"));
		Assert.Equal(0f, Z(run));
		Assert.Equal("0:00.0", Label(run, "Timer"));
		run.Run("wait 2");
		Assert.Equal("Go", Label(run, "Countdown"));
		run.Run("hold UpArrow 0.5");
		Assert.True(Z(run) > 1);
		Assert.NotEqual("0:00.0", Label(run, "Timer"));
	}

	[Fact]
	public void ArrowsDriveWithSpeedSoundCameraAndBlur()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 1.5");
		Assert.Equal("71km/h", Label(run, "Speed"));
		dynamic car = Car(run), cam = run.Find("Main Camera");
		Assert.True(car.audio.volume > 0.9f);
		Assert.True(cam.transform.position.z < car.transform.position.z - 5);
		Assert.True(Get(run, cam, "MotionBlur").blurAmount > 0.6f);
		run.Run("hold LeftArrow 0.5");
		Assert.InRange((float)Car(run).transform.eulerAngles.y, 310f, 320f);
	}

	[Fact]
	public void CoinsCountFlyOffAndComeBackOnRestart()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 1.2", "wait 0.3");
		Assert.Equal("3", Label(run, "Coins"));
		Assert.False(run.Find("Coin1").renderer.enabled);
		run.Run("press R");
		Assert.Equal("0", Label(run, "Coins"));
		Assert.True(run.Find("Coin1").renderer.enabled);
	}

	[Fact]
	public void ColourBlockCountsOnTheBarAndIsSavedOnFinish()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 1.5", "wait 0.5");
		Assert.Equal("1", Label(run, "BlockNum3"));
		Assert.Contains("int blockCollected3=0", Prefs(run));
		// A full restart sets the bar back to the saved count: the crate gives its block once.
		run.Run("press R");
		Assert.Equal("0", Label(run, "BlockNum3"));
		run.Run("wait 3.5", "hold UpArrow 14");
		Assert.Contains("int blockCollected3=1", Prefs(run));
	}

	[Fact]
	public void CheckpointFlipsItsFlagAndRetryKeepsTimerAndCoins()
	{
		GameRun run = Driving();
		Assert.Contains(" Flag (FlagDown) ", Label(run, "shown"));
		run.Run("hold UpArrow 2.8");
		Assert.Contains(" Flag (FlagUp) ", Label(run, "shown"));
		// Off the right edge: airborne too long, back at the checkpoint.
		run.Run("hold UpArrow+RightArrow 1", "wait 2");
		Assert.Equal(45f, Z(run));
		Assert.Equal("3", Label(run, "Coins"));
		Assert.Equal("", Label(run, "Countdown"));
		string time = Label(run, "Timer");
		Assert.True(string.CompareOrdinal(time, "0:04.0") > 0, time);
	}

	[Fact]
	public void FallingIntoTheGapFailsAndRetriesFromTheStart()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 1.2", "wait 1.2", "hold LeftArrow 1", "hold UpArrow 0.6", "wait 1.2");
		AssertCountingDownAtTheStart(run);
	}

	[Fact]
	public void WrongWayWarnsThenRetriesAfterThreeSeconds()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 1", "wait 2", "hold LeftArrow 2");
		Assert.Equal("Wrong way!", Label(run, "WrongWay"));
		Assert.Equal("3", Label(run, "Coins"));
		run.Run("wait 2.5");
		Assert.Null(Label(run, "WrongWay"));
		Assert.Equal("3", Label(run, "Countdown"));
		Assert.Equal(0f, Z(run));
	}

	[Fact]
	public void PauseFreezesTimeAndItsToggleMutes()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 0.5", "press P");
		string time = Label(run, "PauseTime");
		float z = Z(run);
		Assert.Null(Label(run, "Timer"));
		Assert.True(Get(run, run.Find("Main Camera"), "BlurEffect").enabled);
		run.Run("wait 1", "click AudioToggle");
		Assert.Equal(time, Label(run, "PauseTime"));
		Assert.Equal(z, Z(run));
		Assert.Equal(0f, (float)run.Static("AudioListener", "volume"));
		run.Run("click AudioToggle", "press Return", "hold UpArrow 0.5");
		Assert.Equal(1f, (float)run.Static("AudioListener", "volume"));
		Assert.Null(Label(run, "PauseTime"));
		Assert.True(Z(run) > z + 5);
	}

	[Fact]
	public void RestartResetsCarCoinsTimerAndCheckpoint()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 2.6", "press R", "wait 0.2");
		AssertCountingDownAtTheStart(run);
		Assert.Equal("FlagDown", run.Find("Flag").renderer.materials[1].mainTexture.name);
	}

	[Fact]
	public void FinishShowsTheResultsSavesAndOpensTheNextLevel()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 13", "wait 3");
		// Ten points a second under 300, five a coin.
		string time = Label(run, "Time");
		int score = (300 - int.Parse(time.Substring(2, 2))) * 10 + 15;
		Assert.StartsWith("0:", time);
		Assert.Equal("3", Label(run, "GoldNum"));
		Assert.Equal("15", Label(run, "GoldScore"));
		Assert.Equal("" + (score - 15), Label(run, "TimeScore"));
		Assert.Equal("" + score, Label(run, "TotalScore"));
		Assert.Equal("*", Label(run, "Star3"));
		// The camera turned to the fireworks: each one in the air is in view.
		int fireworks = 0;
		foreach (dynamic body in (System.Array)run.Type("Object").GetMethod("FindObjectsOfType").Invoke(null, new object[] { run.Type("Rigidbody") }))
			if (body.name == "Firework(Clone)")
				fireworks++;
		Assert.True(fireworks > 0);
		Assert.Equal(fireworks, Regex.Matches(Label(run, "shown"), "Firework").Count);
		string prefs = Prefs(run);
		Assert.Contains("int levelScore1=" + score, prefs);
		Assert.Contains("int level2=1", prefs);
	}

	[Fact]
	public void NextPlaysLevel2HomeGoesToTheTitleAndTheLastLevelRollsTheNames()
	{
		GameRun run = Driving();
		string log = run.Run("hold UpArrow 13", "wait 3", "press Return", "wait 2");
		Assert.Contains("Loaded scene: Transition\nLoaded scene: Scene2", log.Replace("\r", ""));
		Assert.Null(Label(run, "Tutorial"));
		Assert.Equal("2", Label(run, "Countdown"));
		Assert.Contains("Loaded scene: newMenuMain", run.Run("wait 2", "click Pause", "click Home", "wait 2"));

		// The last level open: from level 1, Left wraps to level 12.
		string prefs = run.PrefsFile;
		File.WriteAllText(prefs, File.ReadAllText(prefs).Replace("level12=0", "level12=1"));
		run = new GameRun(prefs);
		run.Run("wait 3", "press Return", "wait 3", "press Return", "wait 2", "press LeftArrow", "wait 1", "press Return", "wait 6");
		Assert.Equal("scene: Scene12", run.Run("screen").Split('\n')[0].TrimEnd('\r'));
		log = run.Run("wait 3.2", "hold UpArrow 13", "wait 3", "press Return", "wait 8");
		Assert.True(log.IndexOf("Loaded scene: newMenuMain", log.IndexOf("Loaded scene: NameRoll")) > 0, log);
	}

	[Fact]
	public void EachTrackPieceActsWhenMet()
	{
		GameRun run = Driving();
		// Stopped between the doors: they close on the car, halt there and hold it.
		run.Run("hold UpArrow 2.5", "wait 2");
		float z0 = Z(run), last = 0;
		Assert.InRange(z0, 57f, 62f);
		System.Func<float> door = () => run.Find("DoorLeft").transform.position.x;
		int n = 0;
		while (n++ < 80 && door() > -13.9f)
			run.Run("wait 0.1");
		while (n++ < 160 && door() != last)
		{
			last = door();
			run.Run("wait 0.1");
		}
		run.Run("hold UpArrow 0.3");
		Assert.InRange(Z(run), z0, z0 + 0.3f);
		bool moved = false, hidden = false, slow = false, pushed = false, lapped = false;
		int waypoint = Get(run, run.Find("AICar"), "AIDriverController").currentWaypoint;
		for (int i = 0; i < 40 && run.Find("PassMenu") == null; i++)
		{
			float z = Z(run);
			// Coasting over the conveyor: it pushes the car past top speed.
			run.Run(z > 90 && z < 110 ? "wait 0.25" : "hold UpArrow 0.25");
			moved |= run.Find("MovingPlatform").transform.position.x != 0;
			hidden |= !run.Find("DisappearPlatform").collider.enabled;
			slow |= (float)run.Static("Time", "timeScale") == 0.1f;
			pushed |= Car(run).rigidbody.velocity.z > 21;
			lapped |= Get(run, run.Find("AICar"), "AIDriverController").currentWaypoint != waypoint;
		}
		Assert.Equal("True True True True True", moved + " " + hidden + " " + slow + " " + pushed + " " + lapped);
		Assert.False(run.Find("Obstacle").renderer.enabled);
		Assert.NotNull(run.Find("Debris(Clone)"));
		Assert.False(run.Find("Sheep").animation.enabled);
		Assert.True(run.Find("Balloon").transform.position.y > 3);
		Assert.Equal(0f, run.Find("Thunder").light.intensity);
		Assert.NotNull(run.Find("Cloud(Clone)"));
		Assert.Equal("59", Label(run, "FPS"));
		Assert.Contains("framerate 60", run.Log);
		Assert.False(run.Find("Barrier").renderer.enabled);
		// A full restart puts the knocked pieces back.
		run.Run("press R");
		Assert.True(run.Find("Obstacle").renderer.enabled);
		Assert.True(run.Find("Sheep").animation.enabled);
		Assert.Equal(1.5f, run.Find("Balloon").transform.position.y);
		// Steered over the disappearing platform into the barrier: the wall holds the car.
		run.Run("wait 3.2", "hold UpArrow 2.2", "hold UpArrow+LeftArrow 1");
		Assert.InRange((float)Car(run).transform.position.x, -9f, -6f);
		Assert.Equal(0.5f, (float)Car(run).transform.position.y, 2);
	}

	// The rules the level rests on.

	[Fact]
	public void SlowerFinishShowsOneStarButKeepsTheBestScore()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 13", "wait 3");
		string best = Label(run, "TotalScore");
		run.Run("press R", "wait 3.2", "wait 95", "hold UpArrow 13", "wait 3");
		Assert.InRange(int.Parse(Label(run, "TotalScore")), 1900, 2299);
		Assert.Equal("*", Label(run, "Star1"));
		Assert.Null(Label(run, "Star2"));
		Assert.Contains("int levelScore1=" + best, Prefs(run));
	}

	[Fact]
	public void RestartDuringTheCountdownIsIgnored()
	{
		GameRun run = Level1();
		run.Run("press Return", "wait 1.2", "press R", "wait 0.1");
		Assert.Equal("2", Label(run, "Countdown"));
		run.Run("wait 2");
		Assert.Equal("Go", Label(run, "Countdown"));
	}

	[Fact]
	public void AFallAfterARetryFailsAgain()
	{
		// Off the right edge: airborne too long. The retry's countdown arms the check again.
		GameRun run = Driving();
		run.Run("hold UpArrow+RightArrow 1.5", "wait 2.5");
		Assert.Equal(0f, Z(run));
		Assert.Equal("2", Label(run, "Countdown"));
		run.Run("wait 3.3", "hold UpArrow+RightArrow 1.5", "wait 2.5");
		Assert.Equal(0f, Z(run));
		Assert.Equal("2", Label(run, "Countdown"));
	}

	[Fact]
	public void CoinCountsOnceUntilReset()
	{
		GameRun run = Driving();
		run.Run("hold UpArrow 1.2", "hold DownArrow 2.5");
		Assert.True(Z(run) < 5);
		Assert.Equal("3", Label(run, "Coins"));
	}
}

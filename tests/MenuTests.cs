// The menu played through the host as typed commands, then the menu rules it rests on.
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each test starts new GameRun hosts and drives them with typed commands through Run. It checks
/// the text Run returns, the "screen" and "prefs" dumps, or live objects reached through Find.
/// Later runs see earlier progress when a prefs file path is passed to the next GameRun.
/// </summary>
public class MenuTests
{
	// A launch, once the title has slid in and Play shows.
	static GameRun Title(string prefs = null)
	{
		// prefs is a prefs file path passed straight to GameRun. Saved and the progress test hand
		// an earlier run's file here, so the launch reads it back.
		GameRun game = new GameRun(prefs);
		// Every test that starts at the title waits here, so Play's position, scale and text are
		// read after the slide-in.
		game.Run("wait 2.5");
		return game;
	}

	// Play, then the camera's ride along path "1".
	static GameRun CarSelect(string prefs = null)
	{
		GameRun game = Title(prefs);
		// Return on the title acts as Play. PlayFadesTheMenuAndRidesTheCameraToCarSelect checks
		// that after these 2.5 s the camera stands at x 100.
		game.Run("press Return", "wait 2.5");
		return game;
	}

	/// <summary>
	/// Return at car select confirms the car shown, which is Car1 on arrival and open by default
	/// (car1=1). One second later level 1 is on screen.
	/// </summary>
	static GameRun LevelSelect(string prefs = null)
	{
		GameRun game = CarSelect(prefs);
		game.Run("press Return", "wait 1");
		return game;
	}

	// Level 1 through Transition, then Home from the pause menu back to the title.
	static void ToLevelAndHome(GameRun game)
	{
		// The game must already be at level select with level 1 shown. Return picks it, and the 4
		// s cover the progress bar and Transition up to Scene1. After P opens the pause menu, Home
		// and 2 s bring the title back with the run's changes still in effect, as the callers
		// check.
		game.Run("press Return", "wait 4", "press Space", "wait 5", "press P", "click Home", "wait 2");
	}

	// A prefs file as a first launch saves it, with these "key=value" entries changed.
	static string Saved(params string[] changes)
	{
		// A throwaway run, used only for the prefs file its first launch writes within one second.
		GameRun first = new GameRun();
		first.Run("wait 1");
		string text = File.ReadAllText(first.PrefsFile);
		// Each change is "key=value". The pattern needs a space before the key, and '.' stops at
		// the line end, so only that entry's value is replaced: "int blockCollected1=0" becomes
		// "int blockCollected1=20". A key not in the file changes nothing.
		foreach (string c in changes)
			text = Regex.Replace(text, " " + c.Split('=')[0] + "=.*", " " + c);
		File.WriteAllText(first.PrefsFile, text);
		// The returned path goes to Title, CarSelect or LevelSelect, whose new run launches on the
		// edited file.
		return first.PrefsFile;
	}

	// Active with its renderer on.
	static bool Shown(GameRun game, string name)
	{
		dynamic go = game.Find(name);
		// Find gives null for a missing object, which counts here as not shown; otherwise the
		// renderer flag decides.
		return go != null && (bool)go.renderer.enabled;
	}

	static float Scale(GameRun game, string name)
	{
		// Only the x scale is read; the hover checks compare it with the resting value plus 0.4.
		return (float)game.Find(name).transform.localScale.x;
	}

	[Fact]
	public void BootLogsTheViewReadsTheCountriesAndOpensTheMenu()
	{
		GameRun game = new GameRun();
		// Run returns the output printed while its commands ran, so these boot lines are looked
		// for in the first second only.
		string boot = game.Run("wait 1");
		Assert.Contains("Analytics: view", boot);
		Assert.Contains("Analytics: metric unity installed", boot);
		Assert.Contains("Loaded scene: newMenuMain", boot);
		// The first country of country.xml, en_us, labelled short.
		Assert.Contains("CountryName: us", game.Run("screen"));
	}

	[Fact]
	public void ProgressIsSavedReadBackOnTheNextLaunchAndClearedByCtrlG()
	{
		GameRun first = new GameRun();
		// The "prefs" command lists entries as "type key=value". These are the defaults a first
		// launch saves: level 1 and car 1 open, the rest locked, and -1 for an unplayed level's
		// score.
		string saved = first.Run("wait 1", "prefs");
		foreach (string entry in new[] { "int level1=1", "int level2=0", "int levelScore12=-1", "int car1=1", "int car2=0", "float ButtonSensitivity=0.5" })
			Assert.Contains(entry, saved);

		// As if level 1 had been passed with 2400 points.
		File.WriteAllText(first.PrefsFile, saved.Replace("levelScore1=-1", "levelScore1=2400").Replace("level2=0", "level2=1"));
		// The edited file is relaunched, so level select reads the faked score and the unlock.
		GameRun second = LevelSelect(first.PrefsFile);
		Assert.Contains("LevelBest: 2400", second.Run("screen"));
		// 2400 passes level 1's two-star score of 2300 but not its 2500 for three, so StarOn2
		// exists and StarOn3 does not.
		Assert.NotNull(second.Find("StarOn2"));
		Assert.Null(second.Find("StarOn3"));
		// With level2=1 the second level is open, so its lock stays hidden.
		second.Run("press RightArrow", "wait 0.1");
		Assert.False(Shown(second, "LevelLock"));

		Assert.Contains("Loaded scene: Scene2", second.Run("press Return", "wait 4"));
		// Ctrl+G wipes every saved entry, leaving the prefs dump empty.
		Assert.Contains("data cleared", second.Run("press LeftControl+G"));
		Assert.Equal("", second.Run("prefs").Trim());
	}

	[Fact]
	public void PlayFadesTheMenuAndRidesTheCameraToCarSelect()
	{
		GameRun game = Title();
		Assert.Contains("PlayText: Play", game.Run("screen"));
		// The Play button shakes on the first title.
		float top = -3;
		// top keeps the highest y Play reaches over 30 samples taken 0.05 s apart, 1.5 s in all;
		// it must rise above -2.9 for the shake to count.
		for (int i = 0; i < 30; i++) {
			game.Run("wait 0.05");
			top = System.Math.Max(top, (float)game.Find("Play").transform.position.y);
		}
		Assert.True(top > -2.9f, "" + top);
		Assert.Contains("Analytics: play", game.Run("press Return"));
		string screen = game.Run("wait 2.5", "screen");
		Assert.Contains("Blocks1: 0", screen);
		Assert.DoesNotContain("PlayText", screen);
		// An alpha at or below zero means the menu panel has fully faded.
		Assert.True((float)game.Find("Menu").renderer.material.color.a <= 0);
		Assert.Equal(8, (float)game.Find("Title").transform.position.y);
		// The camera ride ends at x 100, the spot Escape later leaves for x 0.
		Assert.Equal(100, (float)game.Find("Main Camera").transform.position.x, 3);
	}

	[Fact]
	public void LeftAndRightSwapTheCarAndShowItsLockAndCosts()
	{
		GameRun game = CarSelect(Saved("blockCollected1=20"));
		Assert.NotNull(game.Find("Car1"));
		game.Run("press RightArrow", "wait 0.1");
		// Car1 is no longer found, so a swap replaces the car object rather than hiding it.
		Assert.Null(game.Find("Car1"));
		Assert.NotNull(game.Find("Car2"));
		Assert.True(Shown(game, "CarLock"));

		string costs = game.Run("screen");
		// Car 2 lists costs in the first two colours only, 15 each.
		Assert.Contains("Cost1:      15", costs);
		Assert.Contains("Cost2:      15", costs);
		Assert.DoesNotContain("Cost3", costs);
		// In view: 20 of colour 1 covers its cost, none of colour 2 does not.
		Assert.Contains(" Cost1 (held) ", costs);
		Assert.Contains(" Cost2 (short) ", costs);

		// Left from the first car wraps to the fifth.
		game.Run("press LeftArrow", "wait 0.1", "press LeftArrow", "wait 0.1");
		// Two lefts from car 2: the first goes back to car 1, and the second wraps to car 5.
		Assert.NotNull(game.Find("Car5"));
		// Cost6 is car 5's sixth cost, the last 4 of its 4, 4, 6, 7, 5, 4.
		Assert.Contains("Cost6:    4", game.Run("screen"));
	}

	[Fact]
	public void BuySpendsTheCostAndOpensTheCarForGoodOnlyWhenAffordable()
	{
		// There is enough of every colour for car 5, but 14 of colour 2 is one short of car 2's
		// 15.
		string prefs = Saved("blockCollected1=20", "blockCollected2=14", "blockCollected3=6", "blockCollected4=7", "blockCollected5=5", "blockCollected6=4");
		GameRun game = CarSelect(prefs);
		// Car 1 is open: its Buy is hidden and takes no tap. Car 2 needs 15 of colour 2: Buy does nothing.
		game.Run("click Buy", "wait 0.1", "press RightArrow", "wait 0.1", "click Buy", "wait 0.1");
		// With no c0 or c1 entry, neither car was bought. The c-keys count from 0, as car 5 below
		// saves c4.
		Assert.DoesNotContain("c0=", game.Run("prefs"));
		Assert.DoesNotContain("c1=", game.Run("prefs"));
		Assert.Contains("Blocks2: 14", game.Run("screen"));

		// Car 5 costs 4, 4, 6, 7, 5, 4.
		game.Run("press LeftArrow", "wait 0.1", "press LeftArrow", "wait 0.1", "click Buy", "wait 0.1");
		string saved = game.Run("prefs");
		Assert.Contains("int c4=1", saved);
		// 20 - 4 = 16 for colour 1 and 4 - 4 = 0 for colour 6: each colour loses exactly car 5's
		// cost.
		Assert.Contains("int blockCollected1=16", saved);
		Assert.Contains("int blockCollected6=0", saved);
		// Colour 2 drops by its cost of 4, from 14 to 10.
		Assert.Contains("Blocks2: 10", game.Run("screen"));
		Assert.False(Shown(game, "CarLock"));

		// prefs is the same file the first run wrote, so the purchase survives the relaunch; one
		// left from car 1 reaches car 5.
		GameRun later = CarSelect(prefs);
		later.Run("press LeftArrow", "wait 0.1");
		Assert.False(Shown(later, "CarLock"));
	}

	[Fact]
	public void PlacingEveryBlockOfACarsColourBoxOpensTheCar()
	{
		GameRun game = CarSelect(Saved("blockCollected1=1", "blockCollected3=1"));
		// The prefs hold one block each of colours 1 and 3 and nothing else; two rights reach car
		// 3.
		game.Run("press RightArrow", "wait 0.1", "press RightArrow", "wait 0.1", "click Car3Block1");
		string saved = game.Run("prefs");
		// Placing Car3Block1 took the one colour-1 block and set bit 0 of carLockedBlock3, but
		// car3 stays 0 until the box is full.
		Assert.Contains("int blockCollected1=0", saved);
		Assert.Contains("int carLockedBlock3=1", saved);
		Assert.Contains("int car3=0", saved);
		Assert.Null(game.Find("Car3Block1"));

		game.Run("click Car3Block2");
		// The second placement completes the box here, and car3 becomes 1.
		Assert.Contains("int car3=1", game.Run("prefs"));
		// Shown again, the car is open: no lock and no costs.
		string shown = game.Run("press RightArrow", "wait 0.1", "press LeftArrow", "wait 0.1", "screen");
		// Moving away and back rebuilds car 3's view from the saved state.
		Assert.False(Shown(game, "CarLock"));
		Assert.DoesNotContain("Cost", shown);
	}

	[Fact]
	public void EscapeFromCarSelectRidesBackToTheTitle()
	{
		GameRun game = CarSelect();
		// From a locked car: its costs leave with car select.
		game.Run("press RightArrow", "wait 0.1", "press Escape", "wait 3");
		// Escape was pressed while the locked car 2 was shown, yet the camera still returns to x
		// 0.
		Assert.Equal(0, (float)game.Find("Main Camera").transform.position.x, 3);
		string title = game.Run("screen");
		Assert.Contains("PlayText: Play", title);
		Assert.DoesNotContain("Cost", title);
		// Play still works after the ride back and lands in car select again.
		Assert.Contains("Blocks1: 0", game.Run("press Return", "wait 2.5", "screen"));
	}

	[Fact]
	public void LevelSelectBrowsesTwelveLevelsWithTheirScoresAndLocks()
	{
		GameRun game = LevelSelect();
		string first = game.Run("screen");
		foreach (string text in new[] { "LevelNumber: 01", "LevelBest: 0", "Star2Score: 2300", "Star3Score: 2500" })
			Assert.Contains(text, first);
		Assert.False(Shown(game, "LevelLock"));
		// Level 1 with no score shows no star.
		Assert.Null(game.Find("StarOn1"));

		string second = game.Run("press RightArrow", "wait 0.1", "screen");
		Assert.Contains("LevelNumber: 02", second);
		Assert.Contains("Star3Score: 2490", second);
		// On fresh prefs level 2 is locked.
		Assert.True(Shown(game, "LevelLock"));

		// From level 2, one left reaches level 1 and the next wraps to level 12.
		string last = game.Run("press LeftArrow", "wait 0.1", "press LeftArrow", "wait 0.1", "screen");
		Assert.Contains("LevelNumber: 12", last);
		Assert.Contains("Star2Score: 2250", last);
	}

	[Fact]
	public void OkOnAnOpenLevelShowsTheProgressBarThenTransitionThenTheLevel()
	{
		// Transition streams until 7 s, so the menu's bar shows first.
		GameRun game = LevelSelect();
		// OK stops the menu music; the title's loop plays on until the scene changes.
		Assert.Contains("playing: menuLoop menu", game.Run("screen"));
		// 0.1 s after OK, the bar shows and the level panel is gone.
		game.Run("press Return", "wait 0.1");
		Assert.NotNull(game.Find("ProgressBar"));
		// The title loop is still at full volume after OK.
		Assert.Contains(" menuLoop (volume 1)", game.Run("screen"));
		Assert.DoesNotContain("LevelNumber", game.Run("screen"));

		// Transition loads within the next second, and the level's scene follows by about 3.6 s
		// after OK (0.1 + 1 + 0.5 + 2).
		Assert.Contains("Loaded scene: Transition", game.Run("wait 1"));
		Assert.Contains("Loading: Loading.", game.Run("wait 0.5", "screen"));
		Assert.Contains("Loaded scene: Scene1", game.Run("wait 2"));
	}

	[Fact]
	public void TheFlagListsTheCountriesAndAChoiceSetsLabelAndLanguageForGood()
	{
		GameRun game = Title();
		// Pointing at the flag opens the country list, one clone per country.
		string list = game.Run("point Flag", "screen");
		foreach (string name in new[] { "us", "uk", "de", "fr", "jp" })
			Assert.Contains("CountryName(Clone): " + name, list);

		// The third button of the list is de.
		string chosen = game.Run("click FlagButton(Clone) 2", "wait 0.1", "screen");
		// Index 2 counts from 0, so this is the third button.
		Assert.Contains("CountryName: de", chosen);
		Assert.Contains("PlayText: Spielen", chosen);
		// The flag sprite's material is named after the chosen country.
		Assert.Equal("de", (string)game.Find("FlagPic").renderer.material.name);

		// This goes to level select on car 1, then to level 1 and back home, to show the choice
		// survives a scene round trip.
		game.Run("press Return", "wait 2.5", "press Return", "wait 1");
		ToLevelAndHome(game);
		string back = game.Run("screen");
		Assert.Contains("CountryName: de", back);
		Assert.Contains("MoreGamesText: Mehr Spiele", back);
		// The choice is also held in a static field of LogoScript.
		Assert.Equal("de", (string)game.Static("LogoScript", "countryName"));
	}

	[Fact]
	public void AudioToggleMutesAndStaysMutedOnReturnAndButtonsGrowOnHover()
	{
		GameRun game = Title();
		float size = Scale(game, "Play");
		game.Run("point Play");
		// Hover adds 0.4 to the scale; pointing at 480 590, away from the button, puts it back.
		Assert.Equal(size + 0.4f, Scale(game, "Play"), 3);
		game.Run("point 480 590");
		Assert.Equal(size, Scale(game, "Play"), 3);

		Assert.Contains("playing: menuLoop menu (volume 1)", game.Run("screen"));
		// One click both silences the music, shown as volume 0, and switches the button to its
		// audioOff material.
		string muted = game.Run("click AudioButton", "screen");
		Assert.Contains("playing: menu (volume 0)", muted);
		Assert.Contains(" AudioButton (audioOff) ", muted);

		// OK is disabled on a locked car, so it keeps its size.
		game.Run("press Return", "wait 2.5", "press RightArrow", "wait 0.1", "point CarOK");
		// Car 2 is locked, so its OK is disabled and ignores the hover.
		Assert.Equal(size, Scale(game, "CarOK"), 3);
		game.Run("point CarBack");
		Assert.Equal(size + 0.4f, Scale(game, "CarBack"), 3);

		// Going back to the open car 1 lets OK lead on to level select.
		game.Run("press LeftArrow", "wait 0.1", "press Return", "wait 1");
		ToLevelAndHome(game);
		// The mute goes through AudioListener.volume, so it is still 0 on the title after Home; a
		// second click sets it back to 1.
		Assert.Equal(0, (float)game.Static("AudioListener", "volume"));
		Assert.Equal("audioOff", (string)game.Find("AudioButton").renderer.material.name);
		game.Run("click AudioButton");
		Assert.Equal(1, (float)game.Static("AudioListener", "volume"));
	}

	[Fact]
	public void LinksPrintWhatTheBrowserWouldOpen()
	{
		GameRun game = Title();
		// Nothing opens here: the host prints each call with its address, and the test matches
		// that text.
		Assert.Contains("OpenURL: http://moregames.example/4", game.Run("click MoreGames"));
		Assert.Contains("ExternalEval: window.open( 'http://www.games-portal.example/')", game.Run("click PortalLink"));
		Assert.Contains("ExternalEval: window.open( 'http://www.gameportal.example/')", game.Run("click A10Logo"));
		// The logo of the chosen country opens its domain.
		Assert.Contains("ExternalEval: window.open( 'http://us.example/')", game.Run("click en_us"));
	}

	[Fact]
	public void TheFlagListStaysOpenOverItsButtonsAndClosesElsewhere()
	{
		GameRun game = Title();
		// Moving from the flag onto a list button keeps the list open.
		game.Run("point Flag", "point FlagButton(Clone) 1", "wait 0.1");
		Assert.Contains("CountryName(Clone): us", game.Run("screen"));
		game.Run("point 480 590", "wait 0.1");
		Assert.DoesNotContain("CountryName(Clone)", game.Run("screen"));
	}

	[Fact]
	public void AnOddCountryListIsPaddedWithADisabledButton()
	{
		GameRun game = Title();
		// Five countries: the sixth button pads the second column and chooses nothing.
		string padded = game.Run("point Flag", "click FlagButton(Clone) 5", "wait 0.1", "screen");
		// Button index 5, counted from 0, is the sixth, past the five countries; clicking it
		// leaves the choice at us.
		Assert.Contains("CountryName: us", padded);
		Assert.DoesNotContain("error", padded);
		// Only five country labels are drawn even though six buttons exist.
		Assert.Equal(5, Regex.Matches(padded, "CountryName\\(Clone\\)").Count);
	}

	[Fact]
	public void AColourBoxBlockNeedsABlockOfItsColour()
	{
		GameRun game = CarSelect(Saved("blockCollected1=1"));
		// Only colour-1 blocks are held, and clicking car 2's second block places nothing. The
		// block stays, and carLockedBlock2 keeps 0.
		game.Run("press RightArrow", "wait 0.1", "click Car2Block2");
		Assert.NotNull(game.Find("Car2Block2"));
		Assert.Contains("int carLockedBlock2=0", game.Run("prefs"));
	}
}

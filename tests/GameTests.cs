/*
 * Plays the example through its text player, as a user would, and checks the printed GUI, objects
 * and sounds and the values saved in PlayerPrefs. Play starts Scenes.Main on a scene and feeds the
 * commands as standard input. More carries on in whatever scene Engine still holds, because the
 * scene and the frame loop are static. Capture collects everything written, and Vector and Count
 * read the show listings. Each test starts with PlayerPrefs emptied, and some tests store values
 * before Play to open a level directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts with an empty playerprefs.txt
	/// and values saved by one test cannot carry into the next.
	/// </summary>
	public GameTests() { PlayerPrefs.DeleteAll(); }

	// Starts the example on a scene, as a user would, and feeds the player these commands.
	static string Play(int scene, params string[] commands)
	{
		Console.SetIn(new StringReader(string.Join("\n", commands)));
		// Time.timeScale is static and Engine multiplies each frame's step by it, so a value left
		// by an earlier test would change how far a wait moves things.
		Time.timeScale = 1;
		// Main loads the scene in args[0], which clears whatever an earlier test left, and then
		// runs commands until the reader ends.
		return Capture(() => Scenes.Main(new[] { scene.ToString() }));
	}

	// Goes on in the scene that is open.
	static string More(params string[] commands) { return Capture(() => Engine.Run(new StringReader(string.Join("\n", commands)))); }

	static string Capture(Action run)
	{
		var output = new StringWriter();
		// The player and the game scripts both write to Console.Out, so swapping it captures
		// command answers, sounds and show listings together.
		Console.SetOut(output);
		run();
		return output.ToString();
	}

	static string[] Then(string[] commands, params string[] more) { return commands.Concat(more).ToArray(); }

	// A spider is killed within four frames of its spawn.
	static string[] Taps(int frames) { return Enumerable.Repeat("tap 1(Clone)", frames).ToArray(); }

	/// <summary>
	/// Each click runs one frame, and Engine loads a requested level at the end of that frame.
	/// </summary>
	static readonly string[] easyLevel1 = { "click Level Select", "click 1", "click Easy" };

	static void Level(int level, float freq, int spiders, float difficulty)
	{
		// Stores what the level and difficulty buttons would store, so that Play(1, ...) can open
		// the level scene without going through the menu.
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetFloat("freq", freq);
		PlayerPrefs.SetInt("spider", spiders);
		PlayerPrefs.SetFloat("difficulty", difficulty);
	}

	/// <summary>
	/// Escaped, so that names such as 1(Clone) match literally rather than as a regex group.
	/// </summary>
	static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

	// "position", "rotation" or "scale" of the first object so named.
	static float[] Vector(string output, string name, string what)
	{
		// The lazy groups stop at the next keyword, and scale is taken with its brackets because
		// texture or screen may follow it. First throws when the object is missing from the
		// output, which fails the test.
		var match = Regex.Matches(output, "object " + Regex.Escape(name) + " at (?<position>.*?) rotation (?<rotation>.*?) scale (?<scale>\\(.*?\\))").First();
		// The values come from Vector3.ToString, which rounds through Engine.Number to two
		// decimals and prints -0 as 0, so exact assertions compare rounded numbers such as 0.15.
		return match.Groups[what].Value.Trim('(', ')').Split(", ").Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
	}

	[Fact]
	public void ToolbarOpensEachPanelAndBackReturns()
	{
		Assert.Contains("button Tutorial", Play(0, "show"));
		foreach (var (button, window) in new[] { ("Level Select", "window LevelSelect"), ("Store", "window Store"), ("Options", "window Options") })
		{
			// Each Play reloads scene 0, so every button is tried from a fresh menu.
			Assert.Contains(window, Play(0, "click " + button, "show"));
			var back = Play(0, "click " + button, "click Back", "show");
			Assert.DoesNotContain(window, back);
			Assert.Contains("button Level Select", back);
		}
	}

	[Fact]
	public void TutorialOpensAndBackReturns()
	{
		Assert.Contains("window Tutorial", Play(0, "click Tutorial", "show"));
		Assert.Contains("button Options", Play(0, "click Tutorial", "click Back", "show"));
	}

	[Fact]
	public void LevelButtonStoresTheLevelAndOpensDifficulty()
	{
		var output = Play(0, "click Level Select", "click 1", "show");
		Assert.Contains("window Difficulty", output);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(2f, PlayerPrefs.GetFloat("freq"));
		Assert.Equal(10, PlayerPrefs.GetInt("spider"));
	}

	[Fact]
	public void DifficultyShowsStarsStoresTheMultiplierAndLoadsTheLevel()
	{
		PlayerPrefs.SetInt("level1hard", 1);
		// With level1hard set to 1, only the middle one of the three stars is full. Draw gives
		// each GUI element its own line, so the pattern spans three consecutive lines.
		Assert.Matches("label emptyStar.*\n.*label fullStar.*\n.*label emptyStar", Play(0, "click Level Select", "click 1", "show"));
		foreach (var (button, difficulty) in new[] { ("Easy", 1f), ("Hard", 1.5f), ("Pro", 2f) })
		{
			var output = Play(0, "click Level Select", "click 1", "click " + button, "show");
			Assert.Equal(difficulty, PlayerPrefs.GetFloat("difficulty"));
			Assert.Contains("button Pause", output);
		}
		Assert.Contains("window LevelSelect", Play(0, "click Level Select", "click 1", "click Back", "show"));
	}

	[Fact]
	public void SurvivalStoresTheSliderPeriodAndLoadsTheLevel()
	{
		PlayerPrefs.SetInt("highestLevel", 15);
		// HorizontalSlider clamps slide 9 to the slider's right value, which the next show prints
		// as 3. The later slide 1.5 sets the period that is saved as freq.
		var output = Play(0, "click Level Select", "click Survival Mode", "slide 9", "show", "slide 1.5", "click PLAY!", "show");
		Assert.Contains("slider 3", output);
		Assert.Contains("label New Oppa Every: 3.00s", output);
		Assert.Contains("button Pause", output);
		Assert.Equal(100, PlayerPrefs.GetInt("level"));
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("freq"));
		Assert.Equal(100000, PlayerPrefs.GetInt("spider"));
	}

	[Fact]
	public void StoreSellsThreeTiersOfALine()
	{
		PlayerPrefs.SetInt("xpPointsTotal", 1800);
		// 400 + 600 + 800 spends exactly the 1800 XP given, leaving 0.
		var output = Play(0, "click Store", "click Cost: 400XP", "click Cost: 600XP", "click Cost: 800XP", "show");
		Assert.Equal(1.6f, PlayerPrefs.GetFloat("bigUpgrade"));
		Assert.Equal(0, PlayerPrefs.GetInt("xpPointsTotal"));
		// Draw turns the newline in the window title into " | ".
		Assert.Contains("window Store | 0XP Available", output);
		Assert.Equal(3, Count(output, "button BOUGHT"));
	}

	[Fact]
	public void DeleteGameClearsEverySavedValue()
	{
		PlayerPrefs.SetInt("highestLevel", 15);
		PlayerPrefs.SetFloat("hitUpgrade", 2f);
		Play(0, "click Options", "click Delete Game");
		Assert.Equal(0f, PlayerPrefs.GetFloat("hitUpgrade"));
		// The default of -1 tells a deleted key apart from one stored as 0.
		Assert.Equal(-1, PlayerPrefs.GetInt("highestLevel", -1));
	}

	[Fact]
	public void LevelStartsWithTheAdNoXpAndPause()
	{
		// The three shows fall at about 0, 1.9 and 2.1 s into the level. A single spider listed
		// across all three puts the first spawn between 1.9 and 2.1 s.
		var output = Play(0, Then(easyLevel1, "show", "wait 1.9", "show", "wait 0.2", "show"));
		Assert.Contains("ad: an interstitial would show here", output);
		Assert.Contains("box XP: 0", output);
		Assert.Contains("button Pause", output);
		Assert.Equal(1, Count(output, "object 1(Clone)"));
	}

	[Fact]
	public void SpidersWalkDownToThePizzaAndBite()
	{
		// wait 2.05 is Math.Round(2.05 / Step) = 123 frames, just past the first spawn.
		var output = Play(0, Then(easyLevel1, "wait 2.05", "show"));
		var start = Vector(output, "1(Clone)", "position");
		// The view spans z -6 to 6 (orthographicSize 6) and x -10 to 10 (6 * 800 / 480), so the
		// spider starts just inside the top edge.
		Assert.InRange(start[2], 5.4f, 5.88f);
		Assert.InRange(start[0], -8.6f, 6.6f);
		Assert.Contains("texture spider1 screen", output);
		Assert.Contains("texture spider2 screen", More("wait 0.15", "show"));
		// The pizza is built at viewport y 0.1, which is world z (0.1 - 0.5) * 12 = -4.8, inside
		// the range checked for the stopped spider.
		var stopped = Vector(More("wait 5", "show"), "1(Clone)", "position");
		Assert.InRange(stopped[2], -6f, -3f);
		output = More("wait 1", "show");
		// Equal positions a second apart show that the spider has stopped. The bar was built at x
		// scale 0.97, so it must have shrunk from bites.
		Assert.Equal(stopped, Vector(output, "1(Clone)", "position"));
		Assert.InRange(Vector(output, "bar", "scale")[0], 0.5f, 0.96f);
	}

	[Fact]
	public void TappingASpiderPunchesThenKillsIt()
	{
		// tap NAME aims at the object's screen point from ScreenPoint, so each tap lands on the
		// spider's centre.
		var output = Play(0, Then(easyLevel1, "wait 2.1", "tap 1(Clone)", "tap 1(Clone)", "tap 1(Clone)", "tap 1(Clone)", "show"));
		Assert.Equal(3, Count(output, "sound: punch"));
		Assert.Contains("box XP: 2", output);
		Assert.Contains("object bloodSplat(Clone)", output);
		Assert.DoesNotContain("object 1(Clone)", output);
		// wait 2.1 is 126 frames, and the splat is gone by then.
		Assert.DoesNotContain("bloodSplat", More("wait 2.1", "show"));
	}

	[Fact]
	public void TappingTheGroundPlaysSwooshAndAGrowingMark()
	{
		// tap 100 300 is viewport (0.125, 0.625). With a half width of 10 and a half height of 6,
		// that is world x (0.125 - 0.5) * 20 = -7.5 and z (0.625 - 0.5) * 12 = 1.5. The downward
		// ray misses the pizza (x within ±2) and the bar (x within ±0.485) and hits only the
		// terrain.
		var output = Play(0, Then(easyLevel1, "tap 100 300", "wait 0.1", "show"));
		Assert.Contains("sound: swoosh", output);
		Assert.Equal(new[] { -7.5f, 0.1f, 1.5f }, Vector(output, "hitMark(Clone)", "position"));
		Assert.Equal(new[] { 0.15f, 0f, 0.15f }, Vector(output, "hitMark(Clone)", "scale"));
		// The mark is gone 0.2 s after the tap.
		Assert.DoesNotContain("hitMark", More("wait 0.1", "show"));
	}

	[Fact]
	public void BitesAndTapsEmptyTheBarToLevelLost()
	{
		var output = Play(0, Then(easyLevel1, "tap bar", "show"));
		// One tap on the bar takes its x scale from the built 0.97 to 0.96, and the precision of 3
		// decimals absorbs float error.
		Assert.Equal(0.96f, Vector(output, "bar", "scale")[0], 3);
		output = More("wait 45", "show");
		Assert.Contains("window Level Lost!", output);
		// The two leading spaces come from Engine.indent, which is 1 while a window's contents
		// draw.
		Assert.Contains("  button Retry level 1", output);
		Assert.Contains("ad: an interstitial", More("click Retry level 1"));
		Assert.Contains("button Store", More("wait 45", "click Back to Main Menu", "show"));
	}

	[Fact]
	public void ClearingALevelWinsAndNextLevelOffersDifficulty()
	{
		// Taps(1400) is 1400 frames, about 23.3 s. A tap with no spider present only prints a
		// notice but still runs a frame, so the list also waits out the spawns.
		var output = Play(0, Then(easyLevel1, Then(Taps(1400), "show")));
		Assert.Contains("window You Win! | ++20XP   Total:20XP", output);
		Assert.Contains("  button Retry level 1", output);
		Assert.Equal(1, PlayerPrefs.GetInt("level1easy"));
		Assert.Equal(1, PlayerPrefs.GetInt("highestLevel"));
		output = More("click Next Level", "show");
		Assert.Contains("window Difficulty", output);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Contains("button Level Select", More("click Back to Main Menu", "show"));
	}

	[Fact]
	public void PauseStopsTimeAndOffersItsThreeWays()
	{
		var output = Play(0, Then(easyLevel1, "wait 2.1", "click Pause", "show"));
		Assert.Contains("window Paused", output);
		var paused = Vector(output, "1(Clone)", "position");
		// While paused, a whole second of frames leaves the spider where it was.
		Assert.Equal(paused, Vector(More("wait 1", "show"), "1(Clone)", "position"));
		Assert.NotEqual(paused, Vector(More("click Return to Game", "wait 0.1", "show"), "1(Clone)", "position"));
		output = More("click Pause", "click Restart Level", "show");
		Assert.Contains("ad: an interstitial", output);
		Assert.DoesNotContain("object 1(Clone)", output);
		Assert.Contains("button Store", More("click Pause", "click Return to Main Menu", "show"));
	}

	[Fact]
	public void CameraShakeKeepsShakingAboutUpAndRight()
	{
		Play(2, "wait 5");
		// Four samples are taken 3 frames apart after 5 s. The angles print unwrapped, so a tilt
		// below zero reads negative, and the ±1 degree range covers both sides.
		var rotations = Enumerable.Range(0, 4).Select(_ => Vector(More("wait 0.05", "show"), "ExampleCameraShake", "rotation")).ToList();
		Assert.Contains(rotations, rotation => rotation[0] != 0);
		Assert.Contains(rotations, rotation => rotation[1] != 0);
		Assert.All(rotations.SelectMany(rotation => rotation), angle => Assert.InRange(angle, -1f, 1f));
	}

	[Fact]
	public void SphereTurnsThenMoves()
	{
		// 1.02 s is 61 frames.
		var output = Play(2, "wait 1.02", "show");
		Assert.Equal(new[] { 0f, 0f, -90f }, Vector(output, "Sphere1", "rotation"));
		Assert.InRange(Vector(output, "Sphere1", "position")[2], 0f, 0.5f);
		Assert.Equal(new[] { 2f, 0f, 7f }, Vector(More("wait 1", "show"), "Sphere1", "position"));
	}

	[Fact]
	public void ScaleButtonGrowsThirtyPercentAClick()
	{
		var output = Play(2, "click Scale", "wait 0.3", "show", "click Scale", "wait 0.3", "show");
		// Each click makes the button 30% larger: 100 by 50 becomes 130 by 65, then 169 by 84.5.
		Assert.Contains("button Scale [0 0 130 65]", output);
		Assert.Contains("button Scale [0 0 169 84.5]", output);
	}

	[Fact]
	public void PunchTesterKeysSpringRotateAndMove()
	{
		// Each key command is one frame, and Input.GetKeyDown is true only during that frame.
		var output = Play(2, "key S", "key R", "key M", "wait 0.1", "show");
		Assert.Contains("scale punch!\nrotate punch!\nmove punch!", output);
		Assert.True(Vector(output, "PunchTester", "position")[2] > 0.5f);
		Assert.True(Vector(output, "PunchTester", "rotation")[0] > 0.5f);
		Assert.True(Vector(output, "PunchTester", "scale")[0] > 2f);
		// Swing in LeanTween gives 0 at t = 1, so a punch or shake tween that has finished leaves
		// its values where they started.
		output = More("wait 1", "show");
		Assert.Equal(new[] { 3f, 3f, 3f }, Vector(output, "PunchTester", "scale"));
		Assert.Equal(new[] { 0f, 0f, 0f }, Vector(output, "PunchTester", "rotation"));
		Assert.Equal(new[] { 0f, 0f, 0f }, Vector(output, "PunchTester", "position"));
	}

	[Fact]
	public void LogoTurnsOnceAboutUp()
	{
		// eulerAngles are never wrapped, so a full turn reads 360 rather than 0.
		Assert.Equal(new[] { 0f, 360f, 0f }, Vector(Play(2, "wait 1.02", "show"), "LeanTweenLogo", "rotation"));
	}

	[Fact]
	public void LevelSelectStoresEachLevelsPeriodAndCount()
	{
		// The object is made without loading a scene, so it joins whatever scene is current and
		// gets Awake, but no Start, since no frame runs.
		var levels = new GameObject("Main Camera").AddComponent<Levels>();
		foreach (var (level, freq, spiders) in new[] { (8, 0.5f, 30), (100, 0.7f, 1000), (42, 0f, 0) })
		{
			PlayerPrefs.SetInt("level", level);
			// freq and spider are reset before each call, so a value that levelSelect did not
			// write would still read 0.7 or 10.
			PlayerPrefs.SetFloat("freq", 0.7f);
			PlayerPrefs.SetInt("spider", 10);
			levels.levelSelect();
			Assert.Equal(freq, PlayerPrefs.GetFloat("freq"));
			Assert.Equal(spiders, PlayerPrefs.GetInt("spider"));
		}
	}

	[Fact]
	public void LevelsUnlockOneBeyondTheHighestAndSurvivalAtFifteen()
	{
		PlayerPrefs.SetInt("highestLevel", 3);
		var output = Play(0, "click Level Select", "show");
		Assert.Contains("button 4 [", output);
		Assert.DoesNotContain("button 5 [", output);
		// A locked level is drawn as an image button with the lock texture, and Draw prints that
		// texture's name, so each locked level counts once.
		Assert.Equal(12, Count(output, "button lock"));
		PlayerPrefs.SetInt("highestLevel", 14);
		Assert.DoesNotContain("Survival Mode", Play(0, "click Level Select", "show"));
		PlayerPrefs.SetInt("highestLevel", 15);
		output = Play(0, "click Level Select", "show");
		Assert.Contains("button Survival Mode", output);
		Assert.Equal(0, Count(output, "button lock"));
	}

	[Fact]
	public void StoreNeedsEnoughXpAndTheTierBefore()
	{
		PlayerPrefs.SetInt("xpPointsTotal", 399);
		PlayerPrefs.SetFloat("hitUpgrade", 1.2f);
		var output = Play(0, "click Store", "click Cost: 400XP", "click Cost: 600XP", "show");
		Assert.Equal(0f, PlayerPrefs.GetFloat("bigUpgrade"));
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("hitUpgrade"));
		Assert.Equal(399, PlayerPrefs.GetInt("xpPointsTotal"));
		Assert.Equal(1, Count(output, "button BOUGHT"));
		Assert.Equal(5, Count(output, "button lock"));
	}

	[Fact]
	public void XpCountsOnlyOnTheFirstClearAtADifficultyAndShowsItsStar()
	{
		for (int run = 0; run < 2; run++)
		{
			// Stores level 15, the last one, at Hard (1.5) with a single spider.
			Level(15, 0.5f, 1, 1.5f);
			var output = Play(1, Then(Taps(60), "show"));
			Assert.Contains("++2XP   Total:2XP", output);
			Assert.Contains("field You Beat The Last Level!", output);
			Assert.DoesNotContain("Next Level", output);
		}
		// Two clears at the same difficulty added 2 XP only once.
		Assert.Equal(2, PlayerPrefs.GetInt("xpPointsTotal"));
		Assert.Matches("label emptyStar.*\n.*label fullStar.*\n.*label emptyStar", Play(0, "click Level Select", "click 15", "show"));
	}

	[Fact]
	public void DifficultyScalesTheSpawnPeriodAndCount()
	{
		Level(1, 1f, 2, 2f);
		Assert.Equal(1, Count(Play(1, "wait 0.52", "show"), "object 1(Clone)"));
		Assert.Contains("++8XP", More(Then(Taps(200), "show")));
		// A level sends its count and no more: a second spider would come at 0.5 s.
		Level(1, 0.25f, 1, 1f);
		Assert.Equal(1, Count(Play(1, "wait 0.6", "show"), "object 1(Clone)"));
	}

	[Fact]
	public void UpgradesEnlargeSpidersAndStrengthenTapsAndThePizza()
	{
		PlayerPrefs.SetFloat("bigUpgrade", 1.6f);
		PlayerPrefs.SetFloat("hitUpgrade", 2f);
		PlayerPrefs.SetFloat("strongUpgrade", 2f);
		Level(1, 1f, 1, 1f);
		// A bigUpgrade of 1.6 shows up as the spider's x scale.
		Assert.Equal(1.6f, Vector(Play(1, "wait 1.05", "show"), "1(Clone)", "scale")[0]);
		// With hitUpgrade 2, the spider dies on the second tap after a single punch. With
		// strongUpgrade 2, two taps on the bar take it only from 0.97 to 0.96, the drop that one
		// tap gives without the upgrade.
		var output = More("tap 1(Clone)", "tap 1(Clone)", "tap bar", "tap bar", "show");
		Assert.Equal(1, Count(output, "sound: punch"));
		Assert.DoesNotContain("object 1(Clone)", output);
		Assert.Equal(0.96f, Vector(output, "bar", "scale")[0], 3);
	}
}

/*
 * Each test plays player actions through Host.Command against the scenes the host builds and
 * checks scripts, objects, PlayerPrefs and printed output. The constructor clears the prefs and
 * restarts at the main menu, and parallel runs are off because Engine, PlayerPrefs, Time and
 * Console output are static and shared by every test. Run clears the captured output first, so it
 * returns only what its own commands printed. Saved state is set through PlayerPrefs directly,
 * then a command or "frames 0" runs the frame in which the scripts read it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The player's actions, each played through the host's scenes as a player would, from empty
/// PlayerPrefs and the main menu.
/// </summary>
public class GameTests {
	/// <summary>
	/// Console.SetOut in the constructor sends Debug.Log, audio, GUI and Say lines here.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		Console.SetOut(output);
		// Clears only the in-memory prefs; Save is called only in Host.Main, which no test runs,
		// so no prefs file is written.
		PlayerPrefs.DeleteAll();
		Host.Start();
	}

	string Run(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (var command in commands) {
			Host.Command(command);
		}
		return output.ToString();
	}

	/// <summary>
	/// FindObjectsOfType sees only active objects and returns an array of T, hence the cast through
	/// object; Single fails unless exactly one is found.
	/// </summary>
	static T Find<T>() => (T)(object)UnityEngine.Object.FindObjectsOfType(typeof(T)).Single();

	/// <summary>
	/// Looked up afresh on each read, so after a scene reload it yields the new instance, which
	/// NotSame checks rely on.
	/// </summary>
	static GUIManager Gui => Find<GUIManager>();

	static InGameUiManager Ui => InGameUiManager.instance;

	static string Text(GameObject o) => o.GetComponent<Text>().text;

	/// <summary>
	/// Splitting on part gives one piece more than its occurrences: "a x b x" split on "x" gives
	/// three pieces, so 2.
	/// </summary>
	static int Count(string text, string part) => text.Split(part).Length - 1;

	/// <summary>
	/// From the main menu to the race of that level, through the store's Play button.
	/// </summary>
	string Race(int level) => Run("click showStoreScreen", "click PlayButton", level == 1 ? "click Level1" : "click level" + level + "object");

	[Fact]
	public void MainMenuLabelsFollowTheSavedCoinsAndLevel() {
		Assert.Equal("0", Text(Gui.CoinsText));
		Assert.Equal("1", Text(Gui.levelText));
		PlayerPrefs.SetInt("Coins", 250);
		PlayerPrefs.SetInt("Level", 3);
		Run("frames 0");
		Assert.Equal("250", Text(Gui.CoinsText));
		Assert.Equal("3", Text(Gui.levelText));
	}

	[Fact]
	public void StoreAndOptionScreensOpenAndGoBack() {
		var gui = Gui;
		Run("click showStoreScreen");
		Assert.True(gui.StoreScreen.activeSelf);
		Assert.False(gui.MainScreen.activeSelf);
		Run("click GoBackStore");
		Assert.True(gui.MainScreen.activeSelf);
		Assert.False(gui.StoreScreen.activeSelf);
		Run("click showOptionScreen");
		Assert.True(gui.OptionScreen.activeSelf);
		Assert.False(gui.MainScreen.activeSelf);
		Run("click GoBackOption");
		Assert.True(gui.MainScreen.activeSelf);
		Run("click showOptionScreen", "click showMainScreen");
		Assert.True(gui.MainScreen.activeSelf);
		Assert.False(gui.OptionScreen.activeSelf);
		Assert.False(gui.StoreScreen.activeSelf);
	}

	[Fact]
	public void ShowcaseSlidesOneCarInNineFramesAndStopsAtBothEnds() {
		var gui = Gui;
		var showcase = gui.carShowCase.transform;
		Assert.False(gui.previous.activeSelf);
		Run("click showStoreScreen", "click next", "frames 6");
		Assert.Equal(1200, showcase.localPosition.x);
		Run("click previous");
		Assert.Equal(1300, showcase.localPosition.x);
		Assert.Equal(1, GUIManager.carIndex);
		Assert.True(gui.previous.activeSelf);
		for (int car = 2; car < 5; car++) {
			Run("click next", "frames 8");
		}
		Assert.Equal(5200, showcase.localPosition.x);
		Assert.Equal(4, GUIManager.carIndex);
		Assert.Contains("next is hidden", Run("click next"));
		Run("click previous", "frames 8");
		Assert.Equal(3900, showcase.localPosition.x);
		Assert.Equal(3, GUIManager.carIndex);
		var turn = gui.carMeshObjs[4].transform.eulerAngles.y;
		Run("frames 0");
		// One frame must turn the fifth showcase car by -0.6 about y.
		Assert.Equal(turn - 0.6f, gui.carMeshObjs[4].transform.eulerAngles.y, 3);
	}

	[Fact]
	public void BackAtTheMainMenuTheShowcaseAndThePlayerCarStartAtTheFirstCar() {
		// The saved Car3 must not choose the race car; tap 860 100 opens the pause popup, whose
		// mainmenu button leads back.
		PlayerPrefs.SetInt("Car3", 1);
		Race(1);
		Assert.Equal("PlayerCar1(Clone)", GameController.instance.playerObj.name);
		Run("tap 860 100", "click mainmenu", "click showStoreScreen", "click next", "frames 8", "click next", "frames 8");
		Assert.Equal(2, GUIManager.carIndex);
		Run("click GoBackStore", "click mainMenu");
		Assert.Equal(0, GUIManager.carIndex);
		Assert.Equal(0, Gui.carShowCase.transform.localPosition.x);
		Race(1);
		Assert.Equal("PlayerCar1(Clone)", GameController.instance.playerObj.name);
	}

	[Fact]
	public void CarStoreSellsCarsForCoins() {
		var gui = Gui;
		PlayerPrefs.SetInt("Coins", 3500);
		Run("click showStoreScreen", "click next", "frames 8", "click next", "frames 8", "click next", "frames 8");
		Run("click unlockCar");
		Assert.True(gui.ConfirmationPopUP.activeSelf);
		Assert.False(gui.StoreScreen.activeSelf);
		Run("click OnNo");
		Assert.True(gui.StoreScreen.activeSelf);
		Assert.False(gui.ConfirmationPopUP.activeSelf);
		Run("click unlockCar", "click OnYes");
		Assert.True(gui.NotEnoughCoinsPopUP.activeSelf);
		Assert.False(gui.ConfirmationPopUP.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Car4"));
		Assert.Equal(3500, PlayerPrefs.GetInt("Coins"));
		Run("click popUpBack");
		Assert.True(gui.StoreScreen.activeSelf);
		Assert.False(gui.NotEnoughCoinsPopUP.activeSelf);

		Run("click previous", "frames 8");
		Assert.True(gui.Lock3.activeSelf);
		Assert.False(gui.PlayButton.GetComponent<Button>().enabled);
		Assert.Equal(Color.gray, gui.PlayButton.GetComponent<Image>().color);
		Run("click unlockCar", "click OnYes");
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car3"));
		Assert.False(gui.Lock3.activeSelf);
		Assert.True(gui.PlayButton.GetComponent<Button>().enabled);
		Assert.Equal(Color.white, gui.PlayButton.GetComponent<Image>().color);
	}

	[Fact]
	public void OptionIconsSwap() {
		var gui = Gui;
		Run("click showOptionScreen", "click music_On", "click soundOn");
		Assert.True(gui.music_Off.activeSelf);
		Assert.False(gui.music_On.activeSelf);
		Assert.True(gui.soundOff.activeSelf);
		Assert.False(gui.soundOn.activeSelf);
		Run("click music_Off", "click soundOff");
		Assert.True(gui.music_On.activeSelf);
		Assert.False(gui.music_Off.activeSelf);
		Assert.True(gui.soundOn.activeSelf);
		Assert.False(gui.soundOff.activeSelf);
	}

	[Fact]
	public void RateVideoAdAndQuit() {
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.app", Run("click Rateus"));
		Assert.Contains("Ad: video ad", Run("click showVideoAd"));
		// False because the quit button's Application.Quit set Engine.quit during the frame.
		Assert.False(Host.Command("click quit"));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes() {
		var gui = Gui;
		Run("click restart");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotSame(gui, Gui);
		Time.timeScale = 0;
		Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0;
		gui = Gui;
		Run("click mainMenu");
		Assert.NotSame(gui, Gui);
		Assert.Equal(1, Time.timeScale);
		Run("click selectlevel");
		Assert.Equal(1, Application.loadedLevel);
		// selectlevel left the level menu running; Start returns to the main menu for the
		// PlayButton check.
		Host.Start();
		Run("click showStoreScreen", "click PlayButton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelMenuOpensTheLevelsThatWereWon() {
		// Only sahne3 is set, so level 3 opens while levels 2 and 10 stay locked: each level goes
		// by its own key.
		PlayerPrefs.SetInt("sahne3", 1);
		Run("click selectlevel");
		var levels = Find<LevelSelect>();
		Assert.True(levels.kilit2.activeSelf);
		Assert.False(levels.level2object.enabled);
		Assert.False(levels.kilit3.activeSelf);
		Assert.True(levels.level3object.enabled);
		Assert.True(levels.kilit10.activeSelf);
		Assert.Contains("level2object is hidden or disabled", Run("click level2object"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StartingALevelSpawnsTheChosenCarAndTrack() {
		PlayerPrefs.SetInt("Car2", 1);
		PlayerPrefs.SetInt("sahne3", 1);
		Run("click showStoreScreen", "click next", "frames 8", "click PlayButton");
		ScrollerMovement.Instance.isPlay = false;
		// With isPlay false, the click prints nothing and no scene loads.
		Assert.Equal("", Run("click level3object"));
		ScrollerMovement.Instance.isPlay = true;
		var printed = Run("click level3object");
		// levelIndex is zero-based: Prefabs numbers from 1, so index 2 holds Track3 and Terrain3.
		Assert.Equal(2, LevelSelect.levelIndex);
		// The three lines must come in this order; removing carriage returns makes the check work
		// with either line ending.
		Assert.Contains("AudioSource plays click once\nAd: video ad\nGUI draws loadingTexture", printed.Replace("\r", ""));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("PlayerCar2(Clone)", GameController.instance.playerObj.name);
		Assert.Equal("Track3(Clone)", GameController.instance.levelObj.name);
		Assert.Equal("Terrain3(Clone)", GameController.instance.terrainObj.name);
	}

	[Fact]
	public void FinishLinePaysAFirstFinishOnce() {
		Race(1);
		// Only the finish line ends the race; a wall hit must change nothing.
		Run("hit wall");
		Assert.False(Ui.FinishedScreenA.activeSelf);
		Run("hit Finish Line");
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("sahne2"));
		Assert.True(Ui.Bg.activeSelf);
		Assert.False(Ui.PedalAcc.activeSelf || Ui.PedalBrake.activeSelf || Ui.gear.activeSelf || Ui.stearing.activeSelf || Ui.Restart.activeSelf);
		Assert.True(Ui.FinishedScreenA.activeSelf);
		Assert.False(Ui.FinishedScreenB.activeSelf);
		Assert.Equal("100", Text(Ui.CoinsEarned_txt));

		// A second finish shows screen B with 100 earned but must not pay again or raise Level.
		Run("click restart", "hit Finish Line");
		Assert.False(Ui.FinishedScreenA.activeSelf);
		Assert.True(Ui.FinishedScreenB.activeSelf);
		Assert.Equal("100", Text(Ui.CoinsEarnedB_txt));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));

		Assert.Contains("Ad: interstitial", Run("click next"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find<LevelSelect>().level2object.enabled);
	}

	[Theory]
	[InlineData(400, 1, 0)]
	[InlineData(0, 0, 600)]
	public void AfterLevelFourTheNextLevelIsBoughtWithCoins(int coins, int bought, int coinsLeft) {
		PlayerPrefs.SetInt("sahne4", 1);
		PlayerPrefs.SetInt("Coins", coins);
		Race(4);
		Run("hit Finish Line");
		Assert.Equal(coins + 600, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("sahne5"));
		Run("click next");
		Assert.True(Ui.LevelunlockPopUp.activeSelf);
		Assert.False(Ui.FinishedScreenA.activeSelf);
		Run("click BuyforCoins");
		Assert.Equal(bought, PlayerPrefs.GetInt("sahne5"));
		Assert.Equal(coinsLeft, PlayerPrefs.GetInt("Coins"));
		if (bought == 0) {
			Assert.True(Ui.messagePopup.activeSelf);
			Assert.False(Ui.LevelunlockPopUp.activeSelf);
			Assert.Contains("Ad: interstitial", Run("click ok"));
		}
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void GameOverShowsItsPopupAndEveryOtherOneAnAd() {
		Race(1);
		Run("hit wall");
		Assert.False(GameController.instance.GameOverPopUp.activeSelf);
		Assert.True(Ui.PedalAcc.activeSelf);
		// Seven obstacle hits must give "-i-i-v-": no ad on odd hits, then interstitial,
		// interstitial, video on even ones, leaving AdsCounter at 1.
		var ads = Enumerable.Range(0, 7).Select(i => Run("hit engel")).Select(p => p.Contains("Ad: interstitial") ? "i" : p.Contains("Ad: video ad") ? "v" : "-");
		Assert.Equal("-i-i-v-", string.Concat(ads));
		Assert.Equal(1, PlayerPrefs.GetInt("AdsCounter"));
		Assert.True(GameController.instance.GameOverPopUp.activeSelf);
		Assert.True(Ui.Bg.activeSelf);
		Assert.False(Ui.PedalAcc.activeSelf || Ui.gear.activeSelf || Ui.Restart.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndShowsOneVideoAd() {
		Race(1);
		Assert.DoesNotContain("Ad:", Run("tap 860 100"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Ui.pausePop_up1.activeSelf);
		// "frames 3" runs four frames with time stopped, and exactly one video ad must print in
		// them.
		Assert.Equal(1, Count(Run("frames 3"), "Ad: video ad"));
		Run("click Resume");
		Assert.False(Ui.pausePop_up1.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RaceRestartsAndLeavesForTheMenus() {
		Race(1);
		var ui = Ui;
		// Tap 860 100 pauses; tap 40 100 then taps inside the pause screen and must load a fresh
		// scene with time running again.
		Run("tap 860 100", "tap 40 100");
		Assert.NotSame(ui, Ui);
		Assert.Equal(1, Time.timeScale);
		ui = Ui;
		Assert.Contains("Ad: interstitial", Run("tap 860 100", "click Restart"));
		Assert.NotSame(ui, Ui);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("Ad: interstitial", Run("tap 860 100", "click mainmenu"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LightsTapSwitchesTheRange() {
		Race(1);
		var lights = Find<LightsControl>();
		Assert.Same(lights.geri, lights.vitesstyle.normal.background);
		// Each tap at 50 280 toggles the light between 15 and 50 and swaps the style background
		// between geri and ileri.
		Run("tap 50 280");
		Assert.Equal(50, lights.lightRange.range);
		Assert.Same(lights.ileri, lights.vitesstyle.normal.background);
		Run("tap 50 280");
		Assert.Equal(15, lights.lightRange.range);
		Assert.Same(lights.geri, lights.vitesstyle.normal.background);
	}

	[Fact]
	public void RaceMusicPlaysInALoop() {
		Assert.Contains("AudioSource plays arkases in a loop", Race(1));
		Assert.True(Find<restart>().audio.loop);
	}

	[Fact]
	public void PlayerprefsLocksLevelsTwoToTen() {
		for (int level = 1; level <= 10; level++) {
			PlayerPrefs.SetInt("sahne" + level, 1);
		}
		PlayerPrefs.SetInt("Coins", 500);
		// Added after the scene loaded, this behaviour gets no Awake, since only Load and
		// Instantiate send it, but the next frame sends Start.
		new GameObject("prefs").AddComponent<playerprefs>();
		Run("frames 0");
		Assert.Equal(1, PlayerPrefs.GetInt("sahne1"));
		// Levels 2 to 10 must be reset to 0 while sahne1 and the coins stay.
		Assert.All(Enumerable.Range(2, 9), level => Assert.Equal(0, PlayerPrefs.GetInt("sahne" + level)));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
	}
}

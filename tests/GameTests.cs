/*
 * Tests drive the game like a player through Program.Load and Program.Do, then check the console
 * log, the active objects and PlayerPrefs. The constructor resets the static state each test
 * relies on, deletes saved prefs and sends console output to a fresh log for Count. Since scenes,
 * timers and prefs are static, parallel runs are disabled.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter log = new();

	public GameTests() {
		PlayerPrefs.DeleteAll();
		Screen.width = 800;
		Screen.height = 480;
		Time.timeScale = 1;
		Console.SetOut(log);
	}

	/// <summary>
	/// Splitting the log on text gives one more piece than its occurrences: a log holding it twice
	/// splits into three.
	/// </summary>
	int Count(string text) { return log.ToString().Split(text).Length - 1; }

	/// <summary>
	/// Find sees only active objects, so a hidden or missing name throws here.
	/// </summary>
	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void MainMenuSlidesInAndShowsAnAdEveryOtherVisit() {
		PlayerPrefs.SetInt("RateUs", 1);
		Program.Load(1);
		Program.Do("wait 1.1");
		// After 55 frames Title, Subtitle and Play are at their scaled targets, while More and
		// Exit follow two seconds apart.
		Assert.Equal(Utils.getX(410), At("Title").x);
		Assert.Equal(Utils.getX(400), At("Subtitle").x);
		Assert.Equal(Utils.getY(40), At("Play").y);
		Assert.NotEqual(Utils.getY(40), At("More").y);
		Program.Do("wait 2");
		Assert.Equal(Utils.getY(40), At("More").y);
		Assert.NotEqual(Utils.getY(40), At("Exit").y);
		Program.Do("wait 2");
		Assert.Equal(Utils.getY(40), At("Exit").y);
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
		Program.Load(1);
		Program.Load(1);
		// Three main-menu loads in this test yield two ads.
		Assert.Equal(2, Count("Ad shown"));
	}

	[Fact]
	public void MoreExitDialogAndBackKey() {
		Program.Load(1);
		Program.Do("MainMenu ButtonMore");
		Assert.Contains("OpenURL " + AdsTest.Instance.storeUrl, log.ToString());
		Program.Do("MainMenu ButtonExit");
		Program.Do("MainMenu ButtonExit");
		Assert.Equal(2, Count("Ad shown"));
		Assert.NotNull(GameObject.Find("ExitDialog"));
		Assert.Null(GameObject.Find("Play"));
		Program.Do("MainMenu ButtonNo");
		Assert.Null(GameObject.Find("ExitDialog"));
		Assert.NotNull(GameObject.Find("Play"));
		Program.Do("MainMenu ButtonExit");
		Program.Do("MainMenu ButtonYes");
		Assert.Equal(1, Count("Quit"));
		// Escape on the main menu quits too, because Do never checks the quit flag; only Main's
		// loop does.
		Program.Do("key Escape");
		Assert.Equal(2, Count("Quit"));
	}

	[Theory]
	[InlineData("ButtonPlay", -1, 0)]
	[InlineData("playButton", 2, 2)]
	[InlineData("ButtonPlay", 9, 4)]
	public void PlayOpensTheLevelSelectionUnlockedUpToTheSavedCount(string play, int saved, int unlocked) {
		// Only four buttons exist, so the enabled ones run up to index min(unlocked, 3). Saved 9
		// gives unlocked 4 and all four enabled, while with no save GetInt gives 0 and only button
		// 1 is enabled.
		int highest = Math.Min(unlocked, 3);
		if (saved >= 0) PlayerPrefs.SetInt("unlockedLevels", saved);
		Program.Load(1);
		Program.Do("MainMenu " + play);
		Assert.Equal(1, Count("playyyyy"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, Count("Ad shown"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Contains("\n" + unlocked + "\n", log.ToString());
		for (int i = 0; i < 4; i++) {
			Button button = GameObject.Find("LevelButton" + (i + 1)).GetComponent<Button>();
			Assert.Equal(i <= highest, button.enabled);
			Assert.Equal(i <= highest ? "unlocked" : "locked", button.GetComponent<Image>().sprite.name);
		}
		Program.Do("wait 5");
		// With saved 2, LevelButton3 at y 240 should put the arrow at 270.
		Assert.Equal(At("LevelButton" + (highest + 1)).y + 30, At("Arrow").y, 0.1f);
	}

	[Fact]
	public void LevelPagesChoosingALevelAndBack() {
		Program.Load(2);
		Program.Do("LevelSelection RightButton");
		Assert.NotNull(GameObject.Find("Page2"));
		Assert.Null(GameObject.Find("Page1"));
		Program.Do("LevelSelection LeftButton");
		Assert.NotNull(GameObject.Find("Page1"));
		Assert.Null(GameObject.Find("Page2"));
		Program.Do("LevelSelection ButtonBack");
		Assert.Equal(1, Application.loadedLevel);
		Program.Load(2);
		GameObject loading = GameObject.Find("LevelSelection").GetComponent<Exc_LevelSelection>().loading;
		// The test expects OpenLevelb 2 to win: Level stays 2 and Level2 loads even though
		// OpenLevel 4 follows.
		Program.Do("LevelSelection OpenLevelb 2");
		Program.Do("LevelSelection OpenLevel 4");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.True(loading.activeSelf);
		Assert.Contains("LoadScene Level2", log.ToString());
	}

	[Fact]
	public void GunFanAndGorilla() {
		Program.Load(3);
		Program.Do("wait 1");
		Assert.Equal(1, Count("PlayOneShot bulletfire"));
		Program.Do("wait 0.5");
		Vector3 bullet = At("Bullet(Clone)"), air = At("Air(Clone)");
		Assert.True(bullet.x == 0 && bullet.z > 50 && air.x > 20 && air.z == 0);
		Program.Do("wait 2");
		Program.Do("show");
		Assert.Equal(1, Count("Bullet(Clone)"));
		Assert.Equal(2, Count("Air(Clone)"));
		Program.Do("wait 1.5");
		Program.Do("Gun stopcoroutinebullet");
		Program.Do("wait 2");
		Assert.Equal(3, Count("PlayOneShot bulletfire"));
		Program.Do("Gorilla OnCollisionEnter");
		Assert.Contains("enteringggggggggg", log.ToString());
		Assert.Null(GameObject.Find("Gorilla"));
		Assert.NotNull(GameObject.Find("SecondGorilla"));
	}

	[Fact]
	public void CountdownOpensTheEndDialogOnce() {
		Program.Load(3);
		GameObject life = GameObject.Find("GiveLife");
		Program.Do("wait 0.1");
		Assert.Equal("5", life.GetComponent<Text>().text);
		Program.Do("wait 4.8");
		// Load already played 0.02 s, so the dialog is still hidden at 4.92 s and open by 5.22 s,
		// when GiveLife is switched off.
		Assert.Null(GameObject.Find("EndDialog"));
		Program.Do("wait 0.3");
		GameObject dialog = GameObject.Find("EndDialog");
		Assert.False(life.activeSelf);
		dialog.SetActive(false);
		life.SetActive(true);
		Program.Do("wait 7");
		Assert.True(dialog.activeSelf);
	}

	void PressEndDialog(string button) {
		// Waiting 5.2 s lets the countdown open EndDialog before its button message is sent.
		Program.Do("wait 5.2");
		GameObject loading = GameObject.Find("EndDialog").GetComponent<endSceneDialogueHandling>().loading;
		Program.Do("EndDialog " + button);
		Assert.True(loading.activeSelf);
	}

	[Fact]
	public void EndDialogButtonsLoadTheirScenesOrReportAMissingOne() {
		PlayerPrefs.SetInt("Level", 1);
		Program.Load(3);
		PressEndDialog("OnClickRestartBtn");
		// One LoadScene Level1 comes from Program.Load(3) and the other from the restart.
		Assert.Equal(2, Count("LoadScene Level1"));
		PressEndDialog("OnClickNextBtn");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// Next from Level 1 saves Level 2 and loads build index 4, which is Level2.
		Assert.Equal(4, Application.loadedLevel);
		PressEndDialog("OnClickExitbtn");
		Assert.Equal(2, Application.loadedLevel);
		PlayerPrefs.SetInt("Level", 4);
		// Index 6 is Level4, so Next asks for Level5, which is not registered; the stub logs an
		// error and stays on 6.
		Program.Load(6);
		PressEndDialog("OnClickNextBtn");
		Assert.Contains("Error: no scene Level5", log.ToString());
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void ScreenshotsKeepUniqueNamesAcrossRuns() {
		Program.Load(1);
		Program.Do("key Return");
		Program.Do("key Return");
		// SuperSize 5 at 800x480 gives 4000x2400, and the saved Screen counter numbers the files 0
		// then 1 and ends at 2.
		Assert.Contains("templerun0.png 4000x2400", log.ToString());
		Assert.True(File.Exists("templerun1.png"));
		Assert.Contains("Screen=2", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void UtilsScaleTheReferenceLayoutToTheScreen() {
		Screen.width = 1600;
		Screen.height = 960;
		// Doubling the 800x480 screen doubles each coordinate: 400 becomes 800 and 40 becomes 80.
		Assert.Equal(800, Utils.getX(400), 0.001f);
		Assert.Equal(80, Utils.getY(40), 0.001f);
	}
}

/*
 * Drives two menus: the main menu built by Scenes.Menu and the StartLevel1 start menu. Clicks go
 * to percent positions through Scene.Click. Tests check stored PlayerPrefs, screen size and
 * quality, opened URLs, the quit flag, loaded scenes and the launch report in the captured console
 * log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void StartStoresTheSavedLevelAndLoadsTheGame()
	{
		PlayerPrefs.SetInt("level", 3);
		var menu = Scenes.Menu();
		menu.audio.Play();
		Engine.Step();
		// The start button stores the saved level 3 as level_to_load, stops the music, shows the
		// loading texture and turns ads off. Scene 2 loads between 0.9 and 1.1 seconds.
		Click(85, 20);
		Assert.False(menu.audio.isPlaying);
		Assert.True(GameObject.Find("loading").guiTexture.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("level_to_load"));
		Assert.False(AdvertisementHandler.AdsEnabled);
		Engine.Run(0.9f);
		Assert.Equal(-1, Engine.LoadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(2, Engine.LoadedLevel);
	}

	[Theory]
	[InlineData(0, "")]
	[InlineData(2, "12")]
	[InlineData(3, "123")]
	[InlineData(5, "12345")]
	[InlineData(7, "1234567")]
	public void LevelButtonsFollowTheSavedLevel(int level, string buttons)
	{
		PlayerPrefs.SetInt("level", level);
		Scenes.Menu();
		Engine.Step();
		// One-character labels are the level buttons: a saved level n shows 1 to n, and 0 shows
		// none.
		Assert.Equal(buttons, string.Concat(Engine.Drawn.Where(t => t.Length == 1)));
	}

	[Fact]
	public void LevelButtonStoresItsNumber()
	{
		PlayerPrefs.SetInt("level", 7);
		Scenes.Menu();
		Engine.Step();
		Click(20, 65);
		Assert.Equal(7, PlayerPrefs.GetInt("level_to_load"));
		Engine.Run(1.1f);
		Assert.Equal(2, Engine.LoadedLevel);
	}

	[Fact]
	public void StoreButtonsOpenTheirPagesAndExitQuits()
	{
		Scenes.Menu();
		Engine.Step();
		Click(85, 35);
		Click(85, 50);
		// Both store buttons open store pages, and the bottom button quits.
		Assert.Equal(2, Engine.Urls.Count(u => u.StartsWith("market://details?id=")));
		Click(85, 80);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void SettingsUseTheSizeReadAtStart()
	{
		Screen.width = 1280;
		Screen.height = 720;
		var menu = Scenes.Menu();
		Engine.Step();
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Click(85, 65);
		// Resolution rows sit at 12% across: 45% gives three quarters, 55% half, 65% a third (1280
		// / 3 rounds down to 426) and 35% full size.
		foreach (var (y, w, h) in new[] { (45, 960, 540), (55, 640, 360), (65, 426, 240), (35, 1280, 720) })
		{
			Click(12, y);
			Assert.Equal((w, h), (Screen.width, Screen.height));
		}
		// Quality rows sit at 42% across.
		foreach (var (y, quality) in new[] { (35, 0), (45, 1), (65, 3), (55, 2) })
		{
			Click(42, y);
			Assert.Equal(quality, QualitySettings.GetQualityLevel());
		}
		Click(12, 55);
		Click(42, 80);
		Assert.False(menu.cam_menu);
		Engine.SceneLoader = Scenes.Load;
		// After the reload the screen is still 640 by 360 from the earlier choice, yet full size
		// restores 1280 by 720, the size read at the first start.
		Application.LoadLevel(0);
		Engine.Step();
		Click(85, 65);
		Click(12, 35);
		Assert.Equal((1280, 720), (Screen.width, Screen.height));
	}

	[Fact]
	public void LaunchReportReachesTheScoreServerWithEscapedValues()
	{
		Online(".");
		PlayerPrefs.SetString("TimeInstall", "01/02/2020");
		PlayerPrefs.SetInt("level", 4);
		Scenes.Menu();
		Engine.Run(1.1f);
		string today = WWW.EscapeURL(DateTime.Now.ToString("dd/MM/yyyy"));
		// The date's slashes are escaped as %2F, and the saved level 4 appears in two fields.
		Assert.Contains("request: http://highscores.example/testy/zombie_im_addscore.php?my_name=ppp&city=" + Application.systemLanguage
			+ "&TimeInstall=01%2F02%2F2020&TimeLastRun=" + today + "&podejscie=4&procent=4&device=ppp&Android_ID="
			+ WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier), log.ToString());
		Assert.DoesNotContain("There was an error", log.ToString());
	}

	[Fact]
	public void FirstLaunchSavesTheInstallDateAndAFailedSendIsPrinted()
	{
		Scenes.Menu();
		Engine.Step();
		// The install date is saved on the first frame as day/month/year. Offline, the send fails
		// and the error is printed.
		Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), PlayerPrefs.GetString("TimeInstall"));
		Engine.Run(1.1f);
		Assert.Contains("There was an error posting the high score: ", log.ToString());
	}

	StartLevel1 StartMenu()
	{
		// One frame runs so the menu's start-up has acted before any click.
		var menu = Make("Menu").AddComponent<StartLevel1>();
		Engine.Step();
		return menu;
	}

	[Fact]
	public void StartMenuStoresTheScreenSizeOnceAndStartLoadsSceneOne()
	{
		QualitySettings.SetQualityLevel(3, true);
		var menu = StartMenu();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		// Quality 3 is set to 1, and the 800 by 600 screen is stored with one_first_run 1.
		Assert.Equal((800, 600, 1), (PlayerPrefs.GetInt("Screen_width"), PlayerPrefs.GetInt("Screen_height"), PlayerPrefs.GetInt("one_first_run")));
		Click(5, 5);
		Assert.Equal(1, Engine.LoadedLevel);
	}

	[Fact]
	public void GraphicChoicesAreRelativeToTheStoredSize()
	{
		PlayerPrefs.SetInt("one_first_run", 1);
		PlayerPrefs.SetInt("Screen_width", 1920);
		PlayerPrefs.SetInt("Screen_height", 1080);
		var menu = StartMenu();
		// Sizes are fractions of the stored 1920 by 1080: 40% picks half, 20% full and 60% 1600 by
		// 900. Each choice closes the submenu.
		foreach (var (y, w, h) in new[] { (40, 960, 540), (20, 1920, 1080), (60, 1600, 900) })
		{
			Click(40, 5);
			Click(40, y);
			Assert.Equal((w, h, 0), (Screen.width, Screen.height, menu.Graphic));
		}
		foreach (var (y, quality) in new[] { (60, 0), (40, 1), (20, 2) })
		{
			Click(40, 5);
			Click(60, y);
			Assert.Equal(quality, QualitySettings.GetQualityLevel());
		}
	}

	[Fact]
	public void DifficultyStoresItsPairAndOneSubmenuShowsAtATime()
	{
		var menu = StartMenu();
		Click(40, 5);
		// Opening the difficulty submenu closes the graphics one.
		Click(20, 5);
		Assert.Equal((0, 1), (menu.Graphic, menu.Difficult));
		foreach (var (y, speed, range) in new[] { (20, 2, 2), (40, 3, 8), (60, 5, 15) })
		{
			Click(20, 5);
			Click(20, y);
			Assert.Equal((speed, range, 0), (PlayerPrefs.GetInt("Speed"), PlayerPrefs.GetInt("activate_pref"), menu.Difficult));
		}
	}

	[Fact]
	public void ExitAsksForACommentOnceThenQuits()
	{
		var menu = StartMenu();
		Click(90, 5);
		Assert.Contains("COMMENT", Engine.Drawn);
		// The first exit asks once: the middle button opens one URL, sets one_comment and closes
		// the menu without quitting. The second exit therefore quits at once.
		Click(50, 50);
		Assert.Equal((1, 0, false), (PlayerPrefs.GetInt("one_comment"), menu.menu_exit, Engine.Quit));
		Assert.Single(Engine.Urls);
		Click(90, 5);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void ExitLaterQuits()
	{
		StartMenu();
		Click(90, 5);
		Click(50, 70);
		Assert.True(Engine.Quit);
	}
}

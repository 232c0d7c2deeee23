/*
 * Drives the advert scripts through the engine. Load configures a component on a prefab and
 * instantiates it, and Ads and LevelAds add the run counter and the advert prefabs. Online chooses
 * what the local server answers. Each test then advances time and checks opened links, drawn
 * labels, advert copies counted by name, the loaded level and the quit flag.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests : Scene
{
	/// <summary>Loads the script as a scene would: its fields set before Awake.</summary>
	static T Load<T>(Action<T> set) where T : MonoBehaviour, new()
	{
		// The component is configured on the prefab, and the returned object is the instantiated
		// copy, so tests act on the live instance.
		var prefab = Engine.Prefab("Ads").AddComponent<T>();
		set(prefab);
		return (T)UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
	}

	static AdsController Ads(int level, string reply, int launch = 0)
	{
		// A null reply skips Online, so the server files from an earlier call stay in place, or
		// the test stays offline if none were written.
		if (reply != null)
			Online(reply);
		// With the default launch of 0 the counter becomes -1 and load_start_adds is false, so no
		// launch advert is requested.
		PlayerPrefs.SetInt("game_run_adds", launch - 1);
		return Load<AdsController>(a =>
		{
			a.level = level;
			a.load_start_adds = launch > 0;
			a.Ads1_prefab = Engine.Prefab("Adds-full-start").transform;
			a.Ads2_prefab = Engine.Prefab("Adds-full-exit").transform;
		});
	}

	/// <summary>
	/// Instantiate adds a "(Clone)" suffix to copies, so this counts the live copies of the named
	/// prefab.
	/// </summary>
	static int Adverts(string name) => GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == name + "(Clone)");

	[Fact]
	public void LaunchesOpenTheStorePageOfTheirSlotAndCountAgainAfter33()
	{
		// Where is deferred, so the 35 loads run only when Assert.Equal enumerates. No counter is
		// seeded, so each load continues from the previous one. The expected launches are every
		// fourth up to 29, then 35 but not 33.
		var opened = Enumerable.Range(1, 35).Where(launch =>
		{
			Engine.Urls.Clear();
			Load<AdsController>(a => a.load_start_adds = true);
			return Engine.Urls.Count == 1;
		});
		Assert.Equal(new[] { 1, 5, 9, 13, 17, 21, 25, 29, 35 }, opened);
		// The list is cleared before each load, so after enumeration it holds only launch 35's
		// link.
		Assert.Equal("market://details?id=com.examplestudio.game1", Engine.Urls.Single());
	}

	[Theory]
	[InlineData(3, "https://ads.example/quit", true)]
	[InlineData(31, "http://ads.example/quit", true)]
	[InlineData(7, "market://details?id=x", true)]
	[InlineData(11, "ftp://ads.example/quit", false)]
	[InlineData(15, "quit.html", false)]
	public void QuitLaunchesOpenOnlyAWebOrMarketLink(int launch, string link, bool opened)
	{
		// The next call passes null, so this link survives, and clearing after the load leaves
		// only the quit link. Web and market schemes open, while ftp and a bare file name do not,
		// and the scene quits either way.
		Online(".", link);
		Ads(-1, null, launch);
		Engine.Urls.Clear();
		Engine.Run(0.6f);
		Assert.Equal(opened ? new[] { link } : new string[0], Engine.Urls);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void OtherLaunchesDoNotQuitEarly()
	{
		Ads(-1, ".", 4);
		Engine.Run(1);
		Assert.False(Engine.Quit);
	}

	[Theory]
	[InlineData(".", ".", 14, 1, 0)]
	[InlineData("..", "..", 14, 0, 1)]
	[InlineData("...", "...", 14, -1, -1)]
	[InlineData("", "null", 14, -1, -1)]
	[InlineData("news", "news", 0, 0, 0)]
	[InlineData(null, "/", 0, -1, -1)]
	public void TheServersReplyChoosesTheAdvertAndTheWait(string reply, string label, float wait, int first, int second)
	{
		// A first of -1 means exactly one advert of either kind. "." shows the start advert, ".."
		// the exit advert, and "news" none with no wait.
		var ads = Ads(3, reply);
		Engine.Run(0.1f);
		Assert.Contains(label, Engine.Drawn);
		int shown = Adverts("Adds-full-start") + Adverts("Adds-full-exit");
		Assert.Equal(first < 0 ? 1 : first + second, shown);
		if (first >= 0)
			Assert.Equal((first, second), (Adverts("Adds-full-start"), Adverts("Adds-full-exit")));
		// The wait alone loads nothing; after Adds_Destroy, level 3 loads within 0.2 seconds.
		Engine.Run(wait + 0.4f);
		Assert.Equal(-1, Engine.LoadedLevel);
		ads.Adds_Destroy();
		Engine.Run(0.2f);
		Assert.Equal(3, Engine.LoadedLevel);
	}

	[Fact]
	public void QuitSceneQuitsAfterTheWaitAndTheLabelHidesAfterTenSeconds()
	{
		Ads(-1, ".");
		Engine.Run(10.1f);
		Assert.Empty(Engine.Drawn);
		Engine.Run(4.5f);
		Assert.True(Engine.Quit);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(-1)]
	public void EscapeLeavesAtOnce(int level)
	{
		Ads(level, ".");
		Engine.Run(0.1f);
		Engine.Press(KeyCode.Escape);
		Engine.Run(0.52f);
		Assert.Equal((level, level == -1), (Engine.LoadedLevel, Engine.Quit));
	}

	[Fact]
	public void AdvertsAreRemoved()
	{
		var ads = Ads(3, ".");
		Engine.Run(0.1f);
		ads.Adds_Destroy();
		// The frame is needed because a destroyed object is removed only at the end of the frame.
		Engine.Step();
		Assert.Equal(0, Adverts("Adds-full-start"));
	}

	static AdLevelController LevelAds(int level, string reply)
	{
		if (reply != null)
			Online(reply);
		return Load<AdLevelController>(a =>
		{
			a.level = level;
			a.Ads1_prefab = Engine.Prefab("Adds-full-start").transform;
			a.Ads2_prefab = Engine.Prefab("Adds-full-exit").transform;
		});
	}

	[Fact]
	public void LevelAdvertOpensTheStoreOnFirstRunShowsTheAdvertThenLoads()
	{
		LevelAds(3, ".");
		// Awake has already run on the second copy when it is switched off. A single URL therefore
		// shows that only the first run opens the store, and only the first copy's timer loads
		// level 3, between 13.9 and 14.1 seconds.
		LevelAds(3, ".").enabled = false;
		Assert.Single(Engine.Urls);
		Engine.Run(0.1f);
		Assert.Equal(1, Adverts("Adds-full-start"));
		Engine.Run(13.8f);
		Assert.Equal(-1, Engine.LoadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(3, Engine.LoadedLevel);
	}

	[Theory]
	[InlineData(".", 4.9f)]
	[InlineData("...", 4.9f)]
	[InlineData(null, 12.9f)]
	public void LevelAdvertQuitSceneWaitsAThirdOfTheTimeUnlessOffline(string reply, float wait)
	{
		// Online, the quit comes between 4.9 and 5.2 seconds; offline, between 12.9 and 13.2.
		LevelAds(-1, reply);
		Engine.Run(wait);
		Assert.False(Engine.Quit);
		Engine.Run(0.3f);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void LevelAdvertEscapeActsOnce()
	{
		var ads = LevelAds(3, ".");
		Engine.Run(0.1f);
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.False(ads.can_wait_reload);
		// The console log captured by Scene holds one load request, although Escape was pressed
		// twice.
		Assert.Single(log.ToString().Split('\n'), l => l.Contains("- loadlevel"));
		Engine.Run(1);
		Assert.Equal(3, Engine.LoadedLevel);
	}

	[Fact]
	public void SplashTurnsAdsOffThenOnAndQuitsAfter17Seconds()
	{
		Make("Splash").AddComponent<AdSplashQuit>();
		// Ads are off by 1.02 seconds and back on by 2.02. The quit falls between 16.92 and 17.12
		// seconds and leaves ads off.
		AdvertisementHandler.EnableAds();
		Engine.Run(1.02f);
		Assert.False(AdvertisementHandler.AdsEnabled);
		Engine.Run(1);
		Assert.True(AdvertisementHandler.AdsEnabled);
		Engine.Run(14.9f);
		Assert.False(Engine.Quit);
		Engine.Run(0.2f);
		Assert.True(Engine.Quit);
		Assert.False(AdvertisementHandler.AdsEnabled);
	}

	[Fact]
	public void LevelAddsLoadsItsLevelAfter17SecondsOrOnEscape()
	{
		// The first copy loads level 5 by 17.1 seconds. Later a single Escape frame makes a second
		// copy load level 6 and the splash quit.
		Make("Adds").AddComponent<Level_Adds>().level_to_load = 5;
		Engine.Run(17.1f);
		Assert.Equal(5, Engine.LoadedLevel);
		Make("Adds").AddComponent<Level_Adds>().level_to_load = 6;
		Make("Splash").AddComponent<AdSplashQuit>();
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.Equal((6, true), (Engine.LoadedLevel, Engine.Quit));
	}
}

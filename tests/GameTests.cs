/*
 * Runs the game scene and checks its reactions. Play builds the scene once per test, and each
 * later call only adds time, so times within a test are cumulative. Touch drops a tagged collider
 * on the player and runs one frame to fire a pickup. Tests read GUI widths and texts, camera and
 * light state, GameController counters, PlayerPrefs and engine flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Scene
{
	GameController game;
	Transform player;

	void Play(float seconds)
	{
		// ??= keeps a single scene per test.
		game ??= Scenes.Game();
		player = game.transform;
		Engine.Run(seconds);
	}

	static float Width(string name) => GameObject.Find(name).guiTexture.pixelInset.width;
	static string Message => GameObject.Find("GUI_Message").guiText.text;

	GameObject Touch(string tag)
	{
		var o = Make(tag, tag, typeof(Collider));
		// The object's name matches its tag, as a pickup's would.
		o.transform.position = player.position;
		Engine.Step();
		return o;
	}

	[Fact]
	public void StartSizesTheBarsThenIdlesAndClosesThePauseMenu()
	{
		Play(0.02f);
		// The bars are 200 wide at full health, and the soul bar starts empty.
		Assert.Equal(new[] { 200f, 200f, 0f, 200f }, new[] { "GUI_Live_Bar", "GUI_Live2", "GUI_Soul_Bar", "GUI_Soul2" }.Select(Width));
		game.menu_exit = 1;
		Play(4);
		Assert.True(GameObject.Find("PlayerZombie").animation.IsPlaying("idle"));
		Assert.Same(GameObject.Find("Main Camera"), game.Camera88);
		// Time is slowed by hand; by 5.52 seconds the script has restored 1 and closed the menu.
		UnityEngine.Time.timeScale = 0.5f;
		Play(1.5f);
		Assert.Equal((1f, 0), (UnityEngine.Time.timeScale, game.menu_exit));
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void OneCoreHidesParticlesShortensTheViewAndClearsFog(int cores, bool shown)
	{
		SystemInfo.processorCount = cores;
		Play(4.1f);
		Assert.Equal(shown, GameObject.Find("P-Bubbles").renderer.enabled);
		Assert.Equal(shown, GameObject.Find("P-Dust Storm").renderer.enabled);
		Assert.Equal(shown, RenderSettings.fog);
		// With one core the far clip plane drops from 1000 to 40.
		Assert.Equal(shown ? 1000 : 40, GameObject.Find("Main Camera").camera.far);
	}

	[Theory]
	[InlineData(0, 1, "")]
	[InlineData(4, 4, "123")]
	public void TheLevelFromTheMenuRemovesTheDoorsBelowIt(int chosen, int level, string removed)
	{
		// 0 means no choice and starts level 1 with every door; choosing 4 removes doors 1 to 3.
		PlayerPrefs.SetInt("level_to_load", chosen);
		Play(0.04f);
		Assert.Equal(level, game.level);
		for (int i = 1; i <= 6; i++)
			Assert.Equal(removed.Contains(i.ToString()), GameObject.Find("Drzwi0" + i) == null);
	}

	[Fact]
	public void ASoulCountsShowsItsMessageAndWidensTheView()
	{
		Play(4.1f);
		var soul = GameObject.FindGameObjectsWithTag("gold")[0];
		player.position = soul.transform.position;
		Engine.Step();
		// The message is set on the touching frame, and the soul is removed one frame later.
		Assert.Equal((1, "+1 SOUL\nDIVINE VISION\n1/20"), (game.gold, Message));
		Assert.True(game.audio.isPlaying);
		Engine.Step();
		Assert.True(soul == null);
		Play(4.2f);
		// Vision is still wide at about 8.3 cumulative seconds and normal again by about 22.5.
		Assert.Equal(100, game.Camera88.camera.fieldOfView);
		Play(14.2f);
		Assert.Equal((60f, "NORMAL VISION"), (game.Camera88.camera.fieldOfView, Message));
	}

	[Fact]
	public void EachSoulCountsOnce()
	{
		Play(4.1f);
		Touch("gold");
		var second = Touch("gold");
		Engine.Step();
		Assert.Equal(2, game.gold);
		Assert.True(second == null);
	}

	[Theory]
	[InlineData(1, 3, 4, -1)]
	[InlineData(2, 4, 4, -1)]
	[InlineData(3, 4, 5, -1)]
	[InlineData(4, 5, 5, -1)]
	[InlineData(5, 5, 4, -1)]
	[InlineData(6, 4, 9, 4)]
	[InlineData(7, 9, 0, 4)]
	public void EachLevelNeedsItsSoulsThenSavesAndOpensItsDoor(int level, int souls, int nextMax, int scene)
	{
		Play(4.1f);
		player.position = new Vector3(-2.7f, 0, 3.9f);
		game.level = level;
		// The player starts two souls short. For example, level 1 needs 3, so gold is set to 1 and
		// the first touch brings it to 2, which changes nothing. A second later the next touch
		// reaches 3 and moves to level 2 with gold 0 and a maximum of 4.
		game.gold = souls - 2;
		Touch("gold");
		Assert.Equal(level, game.level);
		var message = GameObject.Find("GUI_Message").guiText;
		var door = GameObject.Find("Drzwi0" + level);
		Play(1);
		Touch("gold");
		Assert.Equal((level + 1, 0, nextMax), (game.level, game.gold, game.gold_max));
		// The saved position keeps the whole-number part: -2.7 becomes -2 and 3.9 becomes 3.
		Assert.Equal((level + 1, -2, 3), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("Player_X"), PlayerPrefs.GetInt("Player_Z")));
		Assert.Equal(level == 7 ? "LOADING..." : "NEXT LEVEL", message.text);
		// Finishing levels 1 to 5 loads nothing; finishing 6 or 7 loads scene 4.
		Assert.Equal(scene, Engine.LoadedLevel);
		Assert.True(door == null);
	}

	[Fact]
	public void SoulBarIsAQuarterOfTheScreenAtMostAndZeroWithoutAMaximum()
	{
		Play(0.02f);
		game.gold_max = 4;
		game.gold = 3;
		game.Bars();
		// At the default 800 width a full soul bar is 200, a quarter of the screen, so 3 of 4
		// souls gives 150. A maximum of 0 gives 0.
		Assert.Equal((150f, 200f), (Width("GUI_Soul_Bar"), Width("GUI_Soul2")));
		game.gold_max = 0;
		game.Bars();
		Assert.Equal((0f, 200f), (Width("GUI_Soul_Bar"), Width("GUI_Soul2")));
	}

	[Fact]
	public void OtherPickupsChangeTheirCounters()
	{
		Play(4.1f);
		Touch("night");
		// Night sets the thunder counter to 2 and turns off DayLight2; day sets it to 15 and turns
		// both lights on.
		Assert.Equal((2, false), (game.t_thunder, game.DayLight2.enabled));
		Touch("day");
		Assert.Equal((15, true, true), (game.t_thunder, game.DayLight.enabled, game.DayLight2.enabled));
		Touch("time");
		// 99 plus 30 gives 129.
		Assert.Equal((129, "DRUG TIME +30"), (game.time, Message));
		Touch("live");
		// 100 plus 25 gives 125, and at 2 pixels per point the bar becomes 250.
		Assert.Equal((125, 250f, "HEALTH +25"), (game.live_player, Width("GUI_Live_Bar"), Message));
		Touch("box_bomb");
		Touch("box_dynamite");
		// From the 20 of each seen in the throwing tests, a bomb box adds 25 and a dynamite box
		// adds 45.
		Assert.Equal(("45", "65"), (GameObject.Find("GUI_HOW_BOMB").guiText.text, GameObject.Find("GUI_HOW_DYNAMITE").guiText.text));
	}

	[Fact]
	public void InvisibilityIsShownAndToldToEveryZombie()
	{
		Play(4.1f);
		var chaser = Make("Chaser", "zombie", typeof(AI_Attack));
		// Even a chaser at z 100 receives the message.
		chaser.transform.position = new Vector3(0, 0, 100);
		var pickup = Touch("invisible");
		Assert.Equal(("INVISIBLE", true, "invisible"), (Message, GameObject.Find("GUI_Invisible").guiTexture.enabled, chaser.GetComponent<AI_Attack>().message_receive));
		Engine.Step();
		Assert.True(pickup == null);
	}

	[Fact]
	public void ViewPickupHoldsTheWideViewForThirtySeconds()
	{
		Play(4.1f);
		Touch("fov");
		Assert.Equal("DRUG ON VISION", Message);
		// Vision is still wide 34 seconds after the pickup and normal 4.3 seconds later.
		Play(4.2f + 29.8f);
		Assert.Equal(100, game.Camera88.camera.fieldOfView);
		Play(4.3f);
		Assert.Equal((60f, "NORMAL VISION"), (game.Camera88.camera.fieldOfView, Message));
	}

	[Fact]
	public void CrashSoundsAfterThreeSecondsOneAtATime()
	{
		Play(4.1f);
		var crash = Touch("crash");
		// Stopped so that only the delayed crash sound can start it again.
		game.audio.Stop();
		Play(2.9f);
		Assert.False(game.audio.isPlaying);
		// The audio is silent at 2.9 seconds and playing by 3.1. After another 1.1 seconds the
		// crash object is gone and no second sound starts.
		Play(0.2f);
		Assert.True(game.audio.isPlaying);
		game.audio.Stop();
		Play(1.1f);
		Assert.True(crash == null);
		Assert.False(game.audio.isPlaying);
	}

	[Fact]
	public void MessagesSentToGUI_MessageAreShown()
	{
		Play(0.02f);
		GameObject.Find("GUI_Message").SendMessage("ApplyMessage", "HELLO");
		Assert.Equal("HELLO", Message);
	}

	[Fact]
	public void DamageLowersHealthAndShowsBloodForASecond()
	{
		Play(0.02f);
		// 10 damage leaves 90 health, a 180-pixel bar and a blood overlay that lasts under a
		// second.
		player.SendMessage("PlayerDamage", 10f);
		Assert.Equal((90, 180f, true), (game.live_player, Width("GUI_Live_Bar"), GameObject.Find("GUI_Blood").guiTexture.enabled));
		Play(1);
		Assert.False(GameObject.Find("GUI_Blood").guiTexture.enabled);
	}

	[Fact]
	public void PauseMenuContinuesOrGoesBackToTheMainMenu()
	{
		// Level loads now build the real scenes, so a Menu object exists after returning to scene
		// 0.
		Engine.SceneLoader = Scenes.Load;
		Play(6);
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		// Pausing slows time to 0.05 and shows the cursor. The click at 45%, 45% resumes; 45%, 65%
		// returns to the menu and turns ads off.
		Assert.Equal((0.05f, 1, true), (UnityEngine.Time.timeScale, game.menu_exit, Screen.showCursor));
		Click(45, 45);
		Assert.Equal((1f, 0, false), (UnityEngine.Time.timeScale, game.menu_exit, Screen.showCursor));
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		AdvertisementHandler.EnableAds();
		Click(45, 65);
		Assert.Equal((1f, false), (UnityEngine.Time.timeScale, AdvertisementHandler.AdsEnabled));
		Play(1);
		Assert.Equal(0, Engine.LoadedLevel);
		Assert.NotNull(GameObject.Find("Menu"));
	}

	[Theory]
	[InlineData(1, 25f, 19, 20, 5f)]
	[InlineData(0, 10f, 20, 19, 0.6f)]
	public void MouseThrowsDynamiteOrBombsWithTheirForceAndCoolDown(int button, float speed, int dynamite, int bombs, float coolDown)
	{
		Play(4.1f);
		// Setting 0 here lets the mouse buttons throw.
		game.android = 0;
		Engine.MouseDown(button);
		Engine.Step();
		Assert.True(GameObject.Find("PlayerZombie").animation.IsPlaying("attack1"));
		Play(0.8f);
		var thrown = GameObject.Find("Bomb(Clone)");
		// The right button throws dynamite at 25 with a 5-second cool-down, and the left throws a
		// bomb at 10 with 0.6. Both counts start at 20.
		Assert.Equal(speed, thrown.rigidbody.velocity.z, 0.01);
		Assert.Equal((dynamite, bombs), (game.box_dynamite, game.box_bomb));
		Assert.Equal(button == 1 ? "19" : "", GameObject.Find("GUI_HOW_DYNAMITE").guiText.text);
		Assert.True(GameObject.Find("PlayerZombie").animation.IsPlaying("idle"));
		Assert.False(button == 1 ? game.canShootM : game.canShootB);
		Play(coolDown);
		Assert.True(button == 1 ? game.canShootM : game.canShootB);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(3, 0)]
	public void TouchesThrowOnlyOnAndroidOne(int android, int thrown)
	{
		Play(4.1f);
		game.android = android;
		game.Bomb_button = Make("Bomb_button", "Untagged", typeof(GUITexture)).guiTexture;
		game.Dynamite_button = Make("Dynamite_button", "Untagged", typeof(GUITexture)).guiTexture;
		game.Bomb_button.pixelInset = new Rect(0, 0, 50, 50);
		game.Dynamite_button.pixelInset = new Rect(100, 0, 50, 50);
		// The two touches land inside the 50-pixel buttons. With android 1 each button throws once
		// and the mouse press adds nothing; with 3 nothing is thrown.
		Engine.Touch(10, 10);
		Engine.Touch(110, 10);
		Engine.MouseDown(0);
		Play(1);
		Assert.Equal((20 - thrown, 20 - thrown), (game.box_bomb, game.box_dynamite));
	}

	[Fact]
	public void WithNoneLeftOnlyTheAnimationPlays()
	{
		Play(4.1f);
		game.android = 0;
		// With no bombs the attack animation still plays, but nothing is thrown until a box is
		// picked up.
		game.box_bomb = 0;
		Engine.MouseDown(0);
		Play(1);
		Assert.True(GameObject.Find("PlayerZombie").animation.IsPlaying("attack1"));
		Assert.Null(GameObject.Find("Bomb(Clone)"));
		Touch("box_bomb");
		Engine.MouseDown(0);
		Play(1);
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
	}

	[Fact]
	public void ThunderSoundsThenFlashesThreeTimes()
	{
		Play(0.02f);
		game.t_thunder = 1;
		game.can_thunder = true;
		int flashes = 0;
		bool lit = false, started = false;
		// The loop is capped at 300 frames. It begins once can_thunder goes false and stops when
		// it turns true again, and each off-to-on change of ThunderLight counts as one flash.
		for (int frame = 0; frame < 300 && !(started && game.can_thunder); frame++)
		{
			Engine.Step();
			started |= !game.can_thunder;
			flashes += game.ThunderLight.enabled && !lit ? 1 : 0;
			lit = game.ThunderLight.enabled;
		}
		Assert.Equal(3, flashes);
		Assert.True(game.audio.isPlaying);
	}

	[Fact]
	public void DemoCountsDownThenOpensTheStoreAndQuits()
	{
		// The clock shows 99 at two seconds.
		Play(2);
		Assert.Equal(99, game.time);
		game.demo = true;
		// With 2 left in demo mode, "DEMO TIME 1" shows after about a second and the end message
		// after another 1.1. The quit comes between 5.8 and 6 seconds after that, with one URL
		// opened.
		game.time = 2;
		Play(1.02f);
		Assert.Equal("DEMO TIME 1", GameObject.Find("GUI_Time").guiText.text);
		Play(1.1f);
		Assert.StartsWith("!!! DEMO TIME END !!!", Message);
		Play(5.8f);
		Assert.False(Engine.Quit);
		Play(0.2f);
		Assert.True(Engine.Quit);
		Assert.Single(Engine.Urls);
	}
}

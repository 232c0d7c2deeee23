/*
 * xUnit tests for a set of scene components, each building a small scene with Make (a name, a tag
 * and component types), wiring fields, then advancing simulated time with Engine.Run or a single
 * frame with Engine.Step. Assertions then read component state, the text in Engine.Drawn,
 * Engine.LoadedLevel or Engine.Quit. Objects and fields are set up before the first step or run,
 * and Click is used only after the scene has run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : Scene
{
	[Fact]
	public void FinaleEndsWithItsMessageLightsAndButtons()
	{
		// The bubbles renderer must start hidden and only be shown once the finale has finished.
		var bubbles = Make("Soap Bubbles", "Untagged", typeof(Renderer));
		var message = Make("GUI_Message", "Untagged", typeof(GUIText)).guiText;
		var player = Make("Player", "Player", typeof(Animation)).animation;
		var finale = Make("Finale").AddComponent<EpisodeFinale>();
		finale.Light1 = Make("Light1", "Untagged", typeof(Light)).light;
		finale.Light2 = Make("Light2", "Untagged", typeof(Light)).light;
		Assert.False(bubbles.renderer.enabled);
		Engine.Run(2.02f);
		Assert.StartsWith("And forgive us", message.text);
		// Each four-second run must reach the next clip in order, so "die" is playing about 14
		// seconds in.
		foreach (var clip in new[] { "falldown", "getup1", "die" })
		{
			Engine.Run(4);
			Assert.True(player.IsPlaying(clip));
		}
		// Nothing is drawn until the last stage, so the buttons checked below appear only after
		// it.
		Assert.Empty(Engine.Drawn);
		// At about 18 seconds both lights sit at 0.6, the bubbles show and the message is
		// replaced.
		Engine.Run(4);
		Assert.Equal((0.6f, 0.6f, true, "WAIT FOR NEXT EPISODE"), (finale.Light1.intensity, finale.Light2.intensity, bubbles.renderer.enabled, message.text));
		// The click at (60, 5) must set Engine.Quit, and the one at (45, 5) must load level 0.
		Click(60, 5);
		Assert.True(Engine.Quit);
		Click(45, 5);
		Assert.Equal(0, Engine.LoadedLevel);
	}

	[Fact]
	public void BenchmarkShowsTheDevicesDetails()
	{
		Make("Info").AddComponent<Info>();
		// One step is enough for every detail line to be in Engine.Drawn; the graphics and
		// resolution lines match what the test engine reports.
		Engine.Step();
		Assert.Contains("Processor Number Core: " + SystemInfo.processorCount, Engine.Drawn);
		Assert.Contains("Memory: " + SystemInfo.systemMemorySize + " MB", Engine.Drawn);
		Assert.Contains("Operating System: " + SystemInfo.operatingSystem, Engine.Drawn);
		Assert.Contains("Graphic: no graphics device", Engine.Drawn);
		Assert.Contains("Resolution: 800x600", Engine.Drawn);
	}

	/// <summary>
	/// Only a lowercase "level" prefix followed by a number loads that level. "Level1" and
	/// "Untagged" must leave LoadedLevel at -1.
	/// </summary>
	[Theory]
	[InlineData("level1", 1)]
	[InlineData("level13", 13)]
	[InlineData("Level1", -1)]
	[InlineData("Untagged", -1)]
	public void GalleryLoadsTheLevelOfATouchedTag(string tag, int level)
	{
		Make("Player", "Player", typeof(CharacterController), typeof(Painting_Level));
		Make("Painting", tag, typeof(Collider));
		Engine.Step();
		Assert.Equal(level, Engine.LoadedLevel);
	}

	/// <summary>
	/// A saved 1 selects the done texture and 0 the not-done one, while any other value, such as 2,
	/// leaves the current texture in place.
	/// </summary>
	[Theory]
	[InlineData(1, "done")]
	[InlineData(0, "not done")]
	[InlineData(2, "as it was")]
	public void PaintingShowsWhetherItsStageIsComplete(int saved, string texture)
	{
		PlayerPrefs.SetInt("stage3", saved);
		var picture = Make("Picture", "Untagged", typeof(Renderer)).AddComponent<Painting_Picture>();
		picture.number = "stage3";
		picture.complite = new Texture { name = "done" };
		picture.not_complite = new Texture { name = "not done" };
		// This named starting texture lets the third case prove it was left untouched.
		picture.renderer.material.mainTexture = new Texture { name = "as it was" };
		Engine.Step();
		Assert.Equal(texture, picture.renderer.material.mainTexture.name);
	}

	[Fact]
	public void MoveObjectDriftsAlongEachAxis()
	{
		var o = Make("Cloud", "Untagged", typeof(MoveObject));
		Engine.Run(1);
		// After one second x is 0.5 and z matches it, so the object drifts 0.5 units per second on
		// both axes.
		Assert.Equal(0.5f, o.transform.position.x, 3);
		Assert.Equal(o.transform.position.x, o.transform.position.z);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(4, false)]
	public void OnOneCoreTheObjectIsRemoved(int cores, bool removed)
	{
		// The core count is set before the object exists, so its first step already sees it.
		SystemInfo.processorCount = cores;
		var o = Make("Grass", "Untagged", typeof(On_1Core_delete));
		Engine.Step();
		Assert.Equal(removed, o == null);
	}

	[Theory]
	[InlineData(40, false, true)]
	[InlineData(40, true, true)]
	[InlineData(60, false, false)]
	public void LampFlickersWhileThePlayerIsNear(float distance, bool random, bool lit)
	{
		// A player at 40 units lights the lamp and one at 60 does not.
		Make("Player", "Player").transform.position = new Vector3(distance, 0, 0);
		var lamp = Make("Lamp", "Untagged", typeof(Light)).light;
		var sphere = Make("Sphere", "Untagged", typeof(Renderer));
		var controller = Make("Post").AddComponent<ProximityLampController>();
		(controller.Lamp, controller.sphere, controller.random) = (lamp, sphere, random);
		controller.onTexture = new Texture();
		Engine.Step();
		Assert.Equal(lit, lamp.enabled);
		Assert.Equal(lit, sphere.renderer.material.mainTexture == controller.onTexture);
		// Without random the on-time is exactly 3 and the off-time 0.1. With random the on-time is
		// a whole number from 4 to 14 and the off-time lies between 0.1 and 5.
		Assert.InRange(controller.time_one, random ? 4 : 3, random ? 14 : 3);
		Assert.Equal(controller.time_one, (int)controller.time_one);
		Assert.InRange(controller.time_off, 0.1f, random ? 5 : 0.1f);
		Engine.Run(controller.time_one);
		Assert.False(lamp.enabled);
	}

	[Fact]
	public void RendererBlinks()
	{
		// The sign is visible at 2.9 s, hidden by 3.02 s and visible again by 3.16 s.
		var o = Make("Sign", "Untagged", typeof(Renderer), typeof(RenderEnableTime));
		Engine.Run(2.9f);
		Assert.True(o.renderer.enabled);
		Engine.Run(0.12f);
		Assert.False(o.renderer.enabled);
		Engine.Run(0.14f);
		Assert.True(o.renderer.enabled);
	}

	[Theory]
	[InlineData(-66, 68, 1, 25)]
	[InlineData(-65, 3, -65, 4)]
	public void AFallenObjectIsPutBack(float y, float x2, float y2, float z2)
	{
		var o = Make("Crate", "Untagged", typeof(Respawn));
		o.transform.position = new Vector3(3, y, 4);
		Engine.Step();
		Assert.Equal((x2, y2, z2), (o.transform.position.x, o.transform.position.y, o.transform.position.z));
	}

	[Fact]
	public void TileScalerTilesByScale()
	{
		var o = Make("Wall", "Untagged", typeof(Renderer));
		o.transform.localScale = new Vector3(3, 6, 1);
		o.AddComponent<TileScaler>();
		Engine.Step();
		// Each axis is scaled by about 0.667: 3 gives 2.001 and 6 gives 4.002.
		Assert.Equal(2.001f, o.renderer.material.mainTextureScale.x, 3);
		Assert.Equal(4.002f, o.renderer.material.mainTextureScale.y, 3);
	}

	[Fact]
	public void TrafficLightCyclesEveryTwelveSeconds()
	{
		var lights = new[] { "Green", "Yellow", "Red" }.Select(n => Make(n, "Untagged", typeof(Renderer))).ToArray();
		var t = Make("Traffic").AddComponent<TrafficLight>();
		(t.Light1, t.Light2, t.Light3) = (lights[0], lights[1], lights[2]);
		// A letter marks a light that isn't gray, and "-" marks a gray one.
		string Lit() => string.Concat(lights.Select(l => l.renderer.material.color.Equals(Color.gray) ? "-" : l.name[0].ToString()));
		// The Select runs lazily when Assert.Equal enumerates it, at cumulative times 0.02, 4.02,
		// 6.02, 10.02 and 12.06 s. Red is back at 12.06 s.
		var seen = new[] { 0.02f, 4, 2, 4, 2.04f }.Select(s => { Engine.Run(s); return Lit(); });
		Assert.Equal(new[] { "--R", "-YR", "G--", "-Y-", "--R" }, seen);
	}

	[Theory]
	[InlineData(19, true)]
	[InlineData(21, false)]
	public void BrickIsRemovedNearTheCeglaObject(float distance, bool removed)
	{
		// A "cegla"-tagged object at 19 units removes the brick within 1.1 s, but one at 21 units
		// does not.
		Make("Target", "cegla").transform.position = new Vector3(distance, 0, 0);
		var brick = Make("Brick", "Untagged", typeof(cegla));
		Engine.Run(1.1f);
		Assert.Equal(removed, brick == null);
	}

	[Fact]
	public void DemoButtonsPlayTheirClipOnEveryZombie()
	{
		// "Fat zombie X" plus six base names, each suffixed 1 to 5 (e.g. "Zombie 21"), gives 31
		// zombies.
		var names = new[] { "Fat zombie X" }.Concat(new[] { "Fat zombie 1", "Zombie 2", "Zombie 3", "Zombie strong 5", "Zombie 4", "Zombie white1" }
			.SelectMany(n => Enumerable.Range(1, 5).Select(i => n + i)));
		var zombies = names.Select(n => Make(n, "Untagged", typeof(Animation)).animation).ToList();
		Make("Demo").AddComponent<Zombie_tresura>();
		Engine.Step();
		Click(5, 95);
		Assert.All(zombies, z => Assert.True(z.IsPlaying("attack1")));
		Click(20, 95);
		Assert.All(zombies, z => Assert.True(z.IsPlaying("attack2")));
	}
}

/*
 * Exercises the zombie and chaser scripts in the built game scene. Near and Bomb move the scene's
 * zombie or drop a bomb on it and then run a frame. Chaser builds an AI_Attack object and sets its
 * difficulty flag before its first frame. Tests then step frames or run time and read health,
 * animations, sounds and the player's health on the GameController.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
	readonly GameController game;
	readonly ZombieController zombie;

	public EnemyTests()
	{
		game = Scenes.Game();
		zombie = GameObject.Find("Zombie").GetComponent<ZombieController>();
	}

	/// <summary>
	/// The frame lets the zombie react to its new place before anything is asserted.
	/// </summary>
	void Near(float x)
	{
		zombie.transform.position = new Vector3(x, 0, 0);
		Engine.Step();
	}

	void Bomb()
	{
		// The bomb starts 0.6 above the zombie, so it falls straight onto it.
		Object.Instantiate(game.BombPrefab, zombie.transform.position + new Vector3(0, 0.6f, 0), Quaternion.identity);
		Engine.Step();
	}

	[Fact]
	public void ZombieSeesTheChasesAndHitsOncePerDelay()
	{
		Near(-10);
		Assert.True(zombie.transform.position.x > -10);
		Assert.True(zombie.animation.IsPlaying("walk1"));
		Assert.Equal((10f, 2.3f), (zombie.damage, zombie.delayHitTime));
		// The 500-frame cap keeps the loop finite if no hit lands. The default zombie deals 10 per
		// hit, and the next hit falls between 2.2 and 2.4 seconds later, matching delayHitTime
		// 2.3.
		for (int i = 0; i < 500 && game.live_player == 100; i++)
			Engine.Step();
		Assert.Equal(90, game.live_player);
		Assert.True(zombie.animation.IsPlaying("attack1"));
		Engine.Run(2.2f);
		Assert.Equal(90, game.live_player);
		Engine.Run(0.2f);
		Assert.Equal(80, game.live_player);
	}

	[Theory]
	[InlineData(1, 25, 4)]
	[InlineData(2, 15, 3)]
	[InlineData(4, 5, 2.2f)]
	[InlineData(5, 3, 2)]
	public void SpeedTierSetsDamageAndDelay(int speed, float damage, float delay)
	{
		// Slower tiers hit harder and less often: speed 1 deals 25 every 4 seconds, while speed 5
		// deals 3 every 2.
		zombie.moveSpeed = speed;
		Near(-10);
		Assert.Equal((damage, delay), (zombie.damage, zombie.delayHitTime));
	}

	[Theory]
	[InlineData(-10, true)]
	[InlineData(-35, false)]
	public void AWallOrDistanceHidesThePlayer(float x, bool wall)
	{
		if (wall)
			Make("Wall", "Untagged", typeof(Collider)).transform.position = new Vector3(-5, 1, 0);
		Near(x);
		Assert.Equal(x, zombie.transform.position.x);
		Assert.False(zombie.animation.IsPlaying("walk1"));
		Assert.True(zombie.audio.isPlaying);
	}

	[Fact]
	public void BombFellsTheZombieForThreeSeconds()
	{
		Near(-20);
		Bomb();
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// Falldown plays at once, getup1 by 1.5 seconds, and hit_me clears by 3.
		Assert.Equal((3, 1), (zombie.health, zombie.hit_me));
		Assert.True(zombie.animation.IsPlaying("falldown"));
		Engine.Run(1.5f);
		Assert.True(zombie.animation.IsPlaying("getup1"));
		Engine.Run(1.5f);
		Assert.Equal(0, zombie.hit_me);
	}

	[Fact]
	public void ZombieRevivesOnceThenASecondDeathRemovesIt()
	{
		Near(-20);
		zombie.health = 1;
		Bomb();
		Assert.True(zombie.animation.IsPlaying("die"));
		Engine.Run(15);
		// A zombie on 1 health dies and is getting up by 15 seconds. It is then back with 1 health
		// and can_alive false, so the second death destroys it within 15.1 seconds. Unity's ==
		// null is true for destroyed objects.
		Assert.True(zombie.animation.IsPlaying("getup2"));
		Engine.Run(6.5f);
		Assert.Equal((1, true, false), (zombie.health, zombie.can_move, zombie.can_alive));
		Bomb();
		Engine.Run(15.1f);
		Assert.True(zombie == null);
	}

	[Theory]
	[InlineData(0, false, -1)]
	[InlineData(3, true, 2)]
	public void ABombBelowZeroHealthOrOnAGhost(int health, bool ghost, int left)
	{
		// The frame runs first, so the zombie has started before its health and ghost flag are
		// overwritten. Health 0 drops to -1 without dying, and a ghost on 3 drops to 2 and is
		// removed.
		Engine.Step();
		zombie.health = health;
		zombie.ghost = ghost;
		Bomb();
		Engine.Run(0.2f);
		Assert.Equal(left, zombie.health);
		Assert.Equal(ghost, zombie == null);
		Assert.False(zombie.animation.IsPlaying("die"));
	}

	AI_Attack Chaser(float z = -10, bool prefs = true)
	{
		var chaser = Make("Chaser", "zombie", typeof(AudioSource), typeof(Collider), typeof(AI_Attack)).GetComponent<AI_Attack>();
		chaser.transform.position = new Vector3(0, 0, z);
		// Set before the first frame, so the chaser's start-up sees it.
		chaser.activate_pref_on = prefs;
		Engine.Step();
		return chaser;
	}

	[Fact]
	public void ChaserClosesInAndHitsFiveSecondsApartWithVibration()
	{
		var chaser = Chaser();
		Assert.True(chaser.transform.position.z > -10);
		// Each hit costs one point. Fifteen vibrations follow within 0.4 seconds, and the next hit
		// comes between 4.9 and 5.1 seconds later.
		for (int i = 0; i < 500 && game.live_player == 100; i++)
			Engine.Step();
		Assert.Equal(99, game.live_player);
		Engine.Run(0.4f);
		Assert.Equal(15, Engine.Vibrations);
		Assert.True(chaser.audio.isPlaying);
		Engine.Run(4.5f);
		Assert.Equal(99, game.live_player);
		Engine.Run(0.2f);
		Assert.Equal(98, game.live_player);
	}

	[Theory]
	[InlineData(0, 0, true, 3, 23)]
	[InlineData(5, 8, true, 5, 28)]
	[InlineData(2, 8, false, 2, 20)]
	public void ChaserSpeedAndRangeComeFromTheDifficulty(int speed, int range, bool fromPrefs, float moveSpeed, float reach)
	{
		PlayerPrefs.SetInt("Speed", speed);
		PlayerPrefs.SetInt("activate_pref", range);
		// The chaser is placed 0.1 beyond the expected reach, so it must not move. Speed 0 gives a
		// move speed of 3 and a reach of 23. With the flag off, the stored range 8 is ignored
		// (reach 20), but speed 2 still applies.
		var chaser = Chaser(-reach - 0.1f, fromPrefs);
		Assert.Equal((moveSpeed, reach), (chaser.moveSpeed, chaser.activate + chaser.activate_pref));
		Assert.Equal(-reach - 0.1f, chaser.transform.position.z);
	}

	[Fact]
	public void InvisibilityStopsTheTurningForThirtySeconds()
	{
		var chaser = Chaser(-15);
		chaser.ApplyMessage("invisible");
		// live stays 0 until 30 seconds have passed, then the GUI reports visibility again.
		Engine.Run(29.9f);
		Assert.Equal(0, chaser.live);
		Engine.Run(0.2f);
		Assert.Equal((1, "VISIBLE", false), (chaser.live, GameObject.Find("GUI_Message").guiText.text, GameObject.Find("GUI_Invisible").guiTexture.enabled));
	}

	[Fact]
	public void ChaserTouchingKostkaExplodes()
	{
		var chaser = Chaser(-40);
		chaser.ExplosionObject = Engine.Prefab("Boom").transform;
		var kostka = Make("kostka", "kostka", typeof(Collider), typeof(Rigidbody));
		// Gravity is off, so the cube stays where the chaser is.
		kostka.transform.position = chaser.transform.position;
		kostka.rigidbody.useGravity = false;
		Engine.Run(0.3f);
		Assert.NotNull(GameObject.Find("Boom(Clone)"));
		Assert.True(chaser == null);
	}

	[Theory]
	[InlineData("zombie", 10, true)]
	[InlineData("Untagged", 10, false)]
	[InlineData("zombie", 60, false)]
	public void ShotMarksAndHurtsOnlyAZombieWithinRange(string tag, float z, bool hit)
	{
		var target = Chaser(z);
		target.tag = tag;
		// Disabled, so the target holds its position at the chosen z.
		target.enabled = false;
		var shoot = game.gameObject.AddComponent<Shoot>();
		shoot.hitMark = Engine.Prefab("Mark");
		shoot.hitMark.AddComponent<RemoveHitMark>();
		// The click is 50 pixels from the right edge and 20 off the vertical middle. A hit takes
		// 25, so live_player goes from 3 to -22, while an untagged target or one at z 60 is
		// untouched and gets no mark. The mark is gone within 0.06 seconds.
		Engine.Click(Screen.width - 50, Screen.height / 2 - 20);
		Engine.Step();
		Assert.True(game.audio.isPlaying);
		Assert.Equal(hit ? -22 : 3, target.live_player);
		Assert.Equal(hit, GameObject.Find("Mark(Clone)") != null);
		Engine.Run(0.06f);
		Assert.Null(GameObject.Find("Mark(Clone)"));
	}
}

/*
 * Runs one player's session in a Unity scene: HUD bars, a pause menu, bomb and dynamite throwing,
 * pickups met by the character controller, level progress and an optional demo countdown. Most
 * timed effects are coroutines, and each is kept to one running copy by a bool or int flag that it
 * clears on entry and restores when done. Pickups change shared counters (gold, live_player,
 * box_bomb, box_dynamite, time) and then redraw the HUD through Bars or by setting the GUIText
 * labels directly. Collecting a soul raises gold, then check_level compares it with a fixed target
 * per level, advances the level, saves progress and removes that level's door.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GameController : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// When true, Update starts the per-second countdown in time_down every frame.
	/// </summary>
	public bool demo = false;
	public int cam_distance = 8;
	/// <summary>
	/// Health; Bars draws the health bar at full width when this is 100.
	/// </summary>
	public int live_player = 100;
	public int gold = 0;
	public AudioClip gold_Sound;
	public AudioClip Complite_Sound;
	public AudioClip invisible_Sound;
	public AudioClip crash_Sound;
	public AudioClip thunder_sound;
	public AudioClip time_end;
	public int time_work = 0;
	public int Cam_FOV = 100;
	public float c_fov;
	public int FovCounter;
	public int gold_take;
	/// <summary>
	/// Base thunder delay in seconds; night areas set it to 2 and day areas to 15.
	/// </summary>
	public int t_thunder = 15;
	public bool scrobo;
	public bool drug_on = true;
	public int level = 1;
	/// <summary>
	/// Guard for time_down so only one one-second tick waits at a time.
	/// </summary>
	public bool second = true;
	public Light ThunderLight;
	public Light DayLight;
	public Light DayLight2;
	public int gold_max = 20;
	public int time = 99;
	public bool time_one = true;
	public bool one_nextlevel = true;
	public bool one_crash_sound = true;
	/// <summary>
	/// Set to 1 while a soul is being counted; gold_plus_1 clears it at the end of the frame.
	/// </summary>
	public int one_gold = 0;
	public bool can_thunder = true;
	/// <summary>
	/// 1 while the pause menu is shown; OnGUI draws the buttons only then.
	/// </summary>
	public int menu_exit = 0;
	public int cores;
	public int box_bomb = 20;
	public int box_dynamite = 20;
	public bool canShootM = true;
	public bool canShootB = true;
	public GUITexture Bomb_button;
	public GUITexture Dynamite_button;
	public Transform BombPrefab;
	public Transform DynamitePrefab;
	public AudioClip shoot_sound;
	public GameObject shoot_point;
	public GameObject GUI_Message;
	/// <summary>
	/// Input mode: 1 reads touches on the GUITexture buttons, 0 reads mouse buttons, and any other
	/// value (such as the default 3) reads neither.
	/// </summary>
	public int android = 3;
	public int ScreenX;
	public int ScreenY;
	public GUIStyle Button_Main_Menu;
	public GUIStyle Button_BACK;
	public GUIStyle Button_Continue;
	public GUIStyle Button_Shoot_B;
	public GUIStyle Button_Shoot_M;
	public GameObject Camera88;

	/// <summary>
	/// Sets the pixel widths of the health and soul bars, each with a background a quarter of the
	/// screen wide, in integer math. At 1280 wide with 100 health, the health bar is 1280/100 = 12,
	/// times 100 is 1200, then /4 gives 300. With gold_max 4 and gold 2, the soul bar is 1280/4 =
	/// 320, times 2 is 640, /4 gives 160.
	/// </summary>
	public virtual void Bars()
	{
		int live_w = Screen.width * 1 / 100 * this.live_player / 4;
		Rect live_bar_guitexture = GameObject.Find("GUI_Live_Bar").guiTexture.pixelInset;
		live_bar_guitexture.width = live_w;
		GameObject.Find("GUI_Live_Bar").guiTexture.pixelInset = live_bar_guitexture;
		int live_b_w = Screen.width * 100 / 100 * 1 / 4;
		Rect live_2_guitexture = GameObject.Find("GUI_Live2").guiTexture.pixelInset;
		live_2_guitexture.width = live_b_w;
		GameObject.Find("GUI_Live2").guiTexture.pixelInset = live_2_guitexture;
		// A gold_max of 0 would divide by zero, so the bar is drawn empty instead.
		int gold_w = this.gold_max > 0 ? Screen.width * 1 / this.gold_max * this.gold / 4 : 0;
		Rect gold_bar_guitexture = GameObject.Find("GUI_Soul_Bar").guiTexture.pixelInset;
		gold_bar_guitexture.width = gold_w;
		GameObject.Find("GUI_Soul_Bar").guiTexture.pixelInset = gold_bar_guitexture;
		int gold_b_w = this.gold_max > 0 ? Screen.width * this.gold_max / this.gold_max * 1 / 4 : Screen.width * 1 / 4;
		Rect gold_b_bar_guitexture = GameObject.Find("GUI_Soul2").guiTexture.pixelInset;
		gold_b_bar_guitexture.width = gold_b_w;
		GameObject.Find("GUI_Soul2").guiTexture.pixelInset = gold_b_bar_guitexture;
	}

	public virtual IEnumerator Start()
	{
		float sleepTime = 120.0F;
		// Lets the screen dim after 120 seconds without input.
		Screen.sleepTimeout = ((int)sleepTime);
		this.GUI_Message = GameObject.Find("GUI_Message");
		this.time_work = 0;
		// The level chosen in the menu arrives under level_to_load; the doors of the levels below
		// it are removed, as check_level removes each door when its level is passed.
		int level_to_load = PlayerPrefs.GetInt("level_to_load");
		if (level_to_load > 0)
		{
			this.level = level_to_load;
			for (int i = 1; i < this.level; i++)
				UnityEngine.Object.Destroy(GameObject.Find("Drzwi0" + i));
		}
		this.Bars();
		// The idle animation, camera lookup and quality cuts wait 4 seconds after the bars are
		// drawn.
		yield return new UnityEngine.WaitForSeconds(4);
		GameObject.Find("PlayerZombie").animation.Play("idle");
		this.Camera88 = GameObject.Find("Main Camera");
		this.cores = SystemInfo.processorCount;
		// On one-core devices two particle effects are hidden, the camera's far plane drops to 40
		// and fog is turned off.
		if (this.cores == 1)
		{
			GameObject.Find("P-Bubbles").renderer.enabled = false;
			GameObject.Find("P-Dust Storm").renderer.enabled = false;
			GameObject.Find("Main Camera").camera.far = 40;
			RenderSettings.fog = false;
		}
		this.StartCoroutine_Auto(this.Fix_Start_Menu());
	}

	/// <summary>
	/// Resumes normal time 1.5 seconds later and closes the pause menu, undoing a pause opened
	/// while the scene started.
	/// </summary>
	public virtual IEnumerator Fix_Start_Menu()
	{
		yield return new UnityEngine.WaitForSeconds(1.5F);
		UnityEngine.Time.timeScale = 1;
		this.menu_exit = 0;
	}


	/// <summary>
	/// Called every frame from Update; sound_thunder returns at once unless no thunder is pending.
	/// </summary>
	public virtual void sometimes()
	{
		this.StartCoroutine_Auto(this.sound_thunder());
	}

	/// <summary>
	/// Turns ads off and loads the scene by build index one second later. WaitForSeconds follows
	/// Time.timeScale, so callers restore a scale of 1 first; at 0.05 the wait would last 20 real
	/// seconds.
	/// </summary>
	public virtual IEnumerator SLoadLevel(int SLevel)
	{
		AdvertisementHandler.DisableAds();
		yield return new WaitForSeconds(1);
		Application.LoadLevel(SLevel);
	}

	public virtual void OnGUI()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{	
			this.menu_exit = 1;
			// Pauses by slowing time to 5% rather than stopping it, so coroutines still advance
			// slowly.
			UnityEngine.Time.timeScale = 0.05F;
			Screen.showCursor = true;
		}
		if (this.menu_exit == 1)
		{
			// Main Menu button: 20% of the screen wide and 10% high, left edge at 40% of the width
			// and top at 60% of the height.
			if (GUI.Button(new Rect(Screen.width * 4 / 10 + 0, Screen.height * 60 / 100, Screen.width / 5, Screen.height * 10 / 100), string.Empty, this.Button_Main_Menu))
			{
				UnityEngine.Time.timeScale = 1;
				this.StartCoroutine_Auto(this.SLoadLevel(0));
			}
			// Continue button, above Main Menu at 40% of the height; it restores time and hides
			// the cursor.
			if (GUI.Button(new Rect(Screen.width * 4 / 10 + 0, Screen.height * 40 / 100, Screen.width / 5, Screen.height * 10 / 100), string.Empty, this.Button_Continue))
			{
				UnityEngine.Time.timeScale = 1;
				this.menu_exit = 0;
				Screen.showCursor = false;
			}
		}
		if (this.android == 1)
		{
			foreach (Touch touch in Input.touches)
			{
				// The flag is cleared before the coroutine starts, so a touch held over later
				// frames, or a second finger, cannot throw again until ShootB sets it back.
				if (Bomb_button.HitTest(touch.position) && this.canShootB)
				{
					this.canShootB = false;
					this.StartCoroutine_Auto(this.ShootB());
				}
			}
			foreach (Touch touch in Input.touches)
			{
				if (Dynamite_button.HitTest(touch.position) && this.canShootM)
				{
					this.canShootM = false;
					this.StartCoroutine_Auto(this.ShootM());
				}
			}
		}
		if (this.android == 0)
		{
			// Right mouse button throws dynamite and left throws a bomb.
			if (Input.GetMouseButtonDown(1) && this.canShootM)
			{
				this.canShootM = false;
				this.StartCoroutine_Auto(this.ShootM());
			}
			if (Input.GetMouseButtonDown(0) && this.canShootB)
			{
				this.canShootB = false;
				this.StartCoroutine_Auto(this.ShootB());
			}
		}
	}

	public virtual IEnumerator sound_thunder()
	{
		if (this.can_thunder)
		{
			this.can_thunder = false;
			// Random.Range with ints leaves out its upper bound, so with t_thunder 15 the wait is
			// 15 to 59 seconds, and at night with 2 it is 2 to 7.
			yield return new UnityEngine.WaitForSeconds(this.t_thunder + UnityEngine.Random.Range(0, 3 * this.t_thunder));
			this.audio.PlayOneShot(this.thunder_sound, UnityEngine.Random.Range(0.9F, 1));
			// The light flashes three times over about 1.3 seconds before another thunder can be
			// scheduled.
			ThunderLight.enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.4F);
			ThunderLight.enabled = false;
			yield return new UnityEngine.WaitForSeconds(0.1F);
			ThunderLight.enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.1F);
			ThunderLight.enabled = false;
			yield return new UnityEngine.WaitForSeconds(0.5F);
			ThunderLight.enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.1F);
			ThunderLight.enabled = false;
			this.can_thunder = true;
		}
	}

	/// <summary>
	/// Plays the attack animation, then, if dynamite remains, spawns one at shoot_point after 0.8
	/// seconds and pushes it forward with force 1250. A 5 second wait follows before canShootM is
	/// set again. With no dynamite the flag comes back at once.
	/// </summary>
	public virtual IEnumerator ShootM()
	{
		GameObject.Find("PlayerZombie").animation.Play("attack1");
		if (this.box_dynamite > 0)
		{
			yield return new UnityEngine.WaitForSeconds(0.8F);
			Transform grenade = (Transform) Transform.Instantiate(this.DynamitePrefab, this.shoot_point.transform.position, Quaternion.identity);
			grenade.rigidbody.AddForce(this.shoot_point.transform.forward * 1250);
			audio.PlayOneShot(this.shoot_sound);
			this.box_dynamite--;
			GameObject.Find("GUI_HOW_DYNAMITE").guiText.text = string.Empty + this.box_dynamite;
			GameObject.Find("PlayerZombie").animation.Play("idle");
			yield return new UnityEngine.WaitForSeconds(5);
		}
		this.canShootM = true;
	}

	/// <summary>
	/// Same sequence as ShootM for bombs, with force 500 and a 0.6 second cooldown, so bombs can be
	/// thrown about every 1.4 seconds against 5.8 for dynamite.
	/// </summary>
	public virtual IEnumerator ShootB()
	{
		GameObject.Find("PlayerZombie").animation.Play("attack1");
		if (this.box_bomb > 0)
		{
			yield return new UnityEngine.WaitForSeconds(0.8F);
			Transform grenade = (Transform) Transform.Instantiate(this.BombPrefab, this.shoot_point.transform.position, Quaternion.identity);
			grenade.rigidbody.AddForce(this.shoot_point.transform.forward * 500);
			audio.PlayOneShot(this.shoot_sound);
			this.box_bomb--;
			GameObject.Find("GUI_HOW_BOMB").guiText.text = string.Empty + this.box_bomb;
			GameObject.Find("PlayerZombie").animation.Play("idle");
			yield return new UnityEngine.WaitForSeconds(0.6F);
		}
		this.canShootB = true;
	}

	/// <summary>
	/// Widens the camera FOV from 60 to 100 one degree every 0.1 seconds (41 steps, about 4
	/// seconds), holds it for 10 seconds, then narrows it back to 60. drug_on stops a second soul
	/// from starting an overlapping run.
	/// </summary>
	public virtual IEnumerator drug_vision()
	{
		if (this.drug_on)
		{
			this.drug_on = false;
			this.FovCounter = 60;
			while ((this.FovCounter <= 100))
			{
				yield return new UnityEngine.WaitForSeconds(0.1F);
				this.Camera88.camera.fieldOfView = this.FovCounter;
				this.FovCounter++;
			}
			yield return new UnityEngine.WaitForSeconds(10);
			this.FovCounter = 100;
			while ((this.FovCounter >= 60))
			{
				yield return new UnityEngine.WaitForSeconds(0.1F);
				this.Camera88.camera.fieldOfView = this.FovCounter;
				this.FovCounter--;
			}
			this.GUI_Message.SendMessage("ApplyMessage", "NORMAL VISION");
			this.drug_on = true;
		}
	}

	public virtual IEnumerator gold_plus_1()
	{
		if (this.one_gold == 0)
		{
			// The hit can come more than once before the soul is destroyed at the end of the
			// frame, so only one soul counts per frame.
			this.one_gold = 1;
			this.gold = this.gold + 1;
			yield return new UnityEngine.WaitForEndOfFrame();
			this.one_gold = 0;
		}
	}

	/// <summary>
	/// Dispatches on the tag of whatever the character controller touched. Most pickups are
	/// destroyed and announced through GUI_Message.
	/// </summary>
	public virtual IEnumerator OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.gameObject.tag == "night")
		{
			this.t_thunder = 2;
			DayLight2.enabled = false;
		}
		if (hit.gameObject.tag == "day")
		{
			this.t_thunder = 15;
			DayLight.enabled = true;
			DayLight2.enabled = true;
		}
		if (hit.gameObject.tag == "gold")
		{
			UnityEngine.Object.Destroy(hit.gameObject, 0);
			// PlayOneShot multiplies its scale by the source volume, so dividing by that volume
			// keeps the clip at 0.6; a source at 0.5 gets a scale of 1.2.
			this.audio.PlayOneShot(this.gold_Sound, 0.6F / this.audio.volume);
			// StartCoroutine runs gold_plus_1 up to its first yield at once, so gold is already
			// raised when the message and check_level below read it.
			this.StartCoroutine_Auto(this.gold_plus_1());
			this.GUI_Message.SendMessage("ApplyMessage", "+1 SOUL" + "\n" + "DIVINE VISION" + "\n" + this.gold + "/" + this.gold_max);
			this.StartCoroutine_Auto(this.drug_vision());
			this.check_level();
			this.Bars();
		}
		// one_crash_sound stops repeated contacts from queuing more sounds. The object stays in
		// place for about 4 seconds, until after the delayed sound.
		if ((hit.gameObject.tag == "crash") && this.one_crash_sound)
		{
			this.one_crash_sound = false;
			yield return new UnityEngine.WaitForSeconds(3);
			this.audio.PlayOneShot(this.crash_Sound, 1.0F / this.audio.volume);
			yield return new UnityEngine.WaitForSeconds(1.004F);
			this.one_crash_sound = true;
			UnityEngine.Object.Destroy(hit.gameObject, 0);
		}
		if (hit.gameObject.tag == "invisible")
		{
			this.GUI_Message.SendMessage("ApplyMessage", "INVISIBLE");
			GameObject.Find("GUI_Invisible").guiTexture.enabled = true;
			this.audio.PlayOneShot(this.invisible_Sound, 1.0F / this.audio.volume);
			UnityEngine.Object.Destroy(hit.gameObject, 0);
			this.SendNewMessage();
		}
		// Runs the same FOV ramp as drug_vision but holds it for 30 seconds, with no guard flag,
		// using the same FovCounter field.
		if (hit.gameObject.tag == "fov")
		{
			this.GUI_Message.SendMessage("ApplyMessage", "DRUG ON VISION");
			UnityEngine.Object.Destroy(hit.gameObject, 0);
			this.audio.PlayOneShot(this.invisible_Sound, 1.0F / this.audio.volume);
			this.FovCounter = 60;
			while ((this.FovCounter <= 100))
			{
				yield return new UnityEngine.WaitForSeconds(0.1F);
				this.Camera88.camera.fieldOfView = this.FovCounter;
				this.FovCounter++;
			}
			yield return new UnityEngine.WaitForSeconds(30);
			this.FovCounter = 100;
			while ((this.FovCounter >= 60))
			{
				yield return new UnityEngine.WaitForSeconds(0.1F);
				this.Camera88.camera.fieldOfView = this.FovCounter;
				this.FovCounter--;
			}
			this.GUI_Message.SendMessage("ApplyMessage", "NORMAL VISION");
		}
		if (hit.gameObject.tag == "time")
		{
			this.GUI_Message.SendMessage("ApplyMessage", "DRUG TIME +30");
			UnityEngine.Object.Destroy(hit.gameObject, 0);
			this.time = this.time + 30;
			this.audio.PlayOneShot(this.invisible_Sound, 1.0F / this.audio.volume);
		}
		if (hit.gameObject.tag == "live")
		{
			this.GUI_Message.SendMessage("ApplyMessage", "HEALTH +25");
			UnityEngine.Object.Destroy(hit.gameObject, 0);
			// Health has no upper limit; 100 + 25 gives a 375-pixel bar at 1280 wide, longer than
			// its 320-pixel background.
			this.live_player = this.live_player + 25;
			this.audio.PlayOneShot(this.invisible_Sound, 1.0F / this.audio.volume);
			int live_w = Screen.width * 1 / 100 * this.live_player / 4;
			Rect live_b_guitexture = GameObject.Find("GUI_Live_Bar").guiTexture.pixelInset;
			live_b_guitexture.width = live_w;
			GameObject.Find("GUI_Live_Bar").guiTexture.pixelInset = live_b_guitexture;
			int live_t_w = Screen.width * 100 / 100 * 1 / 4;
			Rect live_2_guitexture = GameObject.Find("GUI_Live2").guiTexture.pixelInset;
			live_2_guitexture.width = live_t_w;
			GameObject.Find("GUI_Live2").guiTexture.pixelInset = live_2_guitexture;
		}
		if (hit.gameObject.tag == "box_bomb")
		{
			UnityEngine.Object.Destroy(hit.gameObject, 0);
			// Bomb crates add 25 and dynamite crates add 45, and the matching HUD counter is
			// rewritten.
			this.box_bomb = this.box_bomb + 25;
			this.audio.PlayOneShot(this.invisible_Sound, 1.0F / this.audio.volume);
			GameObject.Find("GUI_HOW_BOMB").guiText.text = string.Empty + this.box_bomb;
		}
		if (hit.gameObject.tag == "box_dynamite")
		{
			UnityEngine.Object.Destroy(hit.gameObject, 0);
			this.box_dynamite = this.box_dynamite + 45;
			this.audio.PlayOneShot(this.invisible_Sound, 1.0F / this.audio.volume);
			GameObject.Find("GUI_HOW_DYNAMITE").guiText.text = string.Empty + this.box_dynamite;
		}
	}

	/// <summary>
	/// Sends "invisible" through ApplyMessage to every object tagged zombie at the moment of the
	/// call.
	/// </summary>
	public virtual void SendNewMessage()
	{
		GameObject[] zombi = GameObject.FindGameObjectsWithTag("zombie");
		for (int i = 0; i < zombi.Length; i++)
		{
			zombi[i].SendMessage("ApplyMessage", "invisible");
		}
	}

	public virtual IEnumerator PlayerDamage(float damage)
	{
		// The result is truncated after subtracting: 100 - 12.5 gives 87. The blood overlay then
		// shows for one second.
		this.live_player = (int)(this.live_player - damage);
		this.Bars();
		GameObject.Find("GUI_Blood").guiTexture.enabled = true;
		yield return new UnityEngine.WaitForSeconds(1);
		GameObject.Find("GUI_Blood").guiTexture.enabled = false;
	}

	/// <summary>
	/// Stores the level and the player's position, each axis truncated to an int, in PlayerPrefs.
	/// </summary>
	public virtual void save_all()
	{
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("Player_X", (int)this.transform.position.x);
		PlayerPrefs.SetInt("Player_Y", (int)this.transform.position.y);
		PlayerPrefs.SetInt("Player_Z", (int)this.transform.position.z);
	}

	/// <summary>
	/// Each level has a fixed soul target: 3 for level 1, then 4, 4, 5, 5, 4 and 9 for level 7.
	/// Reaching it resets gold to 0, sets gold_max to the next target, advances the level, saves,
	/// redraws the bars and removes that level's door. Since gold becomes 0, a later branch cannot
	/// also match in the same call.
	/// </summary>
	public virtual void check_level()
	{
		if (level == 1 && this.gold == 3)
		{
			this.gold_max = 4;
			this.gold = 0;
			this.level = this.level + 1;
			this.save_all();
			this.Bars();
			this.GUI_Message.SendMessage("ApplyMessage", "NEXT LEVEL");
			UnityEngine.Object.Destroy(GameObject.Find("Drzwi01"));
		}
		if (this.level == 2 && this.gold == 4)
		{
			this.gold_max = 4;
			this.gold = 0;
			this.level = this.level + 1;
			this.save_all();
			this.Bars();
			this.GUI_Message.SendMessage("ApplyMessage", "NEXT LEVEL");
			UnityEngine.Object.Destroy(GameObject.Find("Drzwi02"));
		}
		if (this.level == 3 && this.gold == 4)
		{
			this.gold_max = 5;
			this.gold = 0;
			this.level = this.level + 1;
			this.save_all();
			this.Bars();
			this.GUI_Message.SendMessage("ApplyMessage", "NEXT LEVEL");
			UnityEngine.Object.Destroy(GameObject.Find("Drzwi03"));
		}
		if (this.level == 4 && this.gold == 5)
		{
			this.gold_max = 5;
			this.gold = 0;
			this.level = this.level + 1;
			this.save_all();
			this.Bars();
			this.GUI_Message.SendMessage("ApplyMessage", "NEXT LEVEL");
			UnityEngine.Object.Destroy(GameObject.Find("Drzwi04"));
		}
		if (this.level == 5 && this.gold == 5)
		{
			this.gold_max = 4;
			this.gold = 0;
			this.level = this.level + 1;
			this.save_all();
			this.Bars();
			this.GUI_Message.SendMessage("ApplyMessage", "NEXT LEVEL");
			UnityEngine.Object.Destroy(GameObject.Find("Drzwi05"));
		}
		if (this.level == 6 && this.gold == 4)
		{
			Application.LoadLevel(4);
			this.gold_max = 9;
			this.gold = 0;
			this.level = this.level + 1;
			this.save_all();
			this.Bars();
			this.GUI_Message.SendMessage("ApplyMessage", "NEXT LEVEL");
			UnityEngine.Object.Destroy(GameObject.Find("Drzwi06"));
		}
		if (this.level == 7 && this.gold == 9)
		{
			// A gold_max of 0 makes Bars draw an empty soul bar through its zero guard.
			this.gold_max = 0;
			this.gold = 0;
			this.level = this.level + 1;
			this.save_all();
			this.Bars();
			this.GUI_Message.SendMessage("ApplyMessage", "LOADING...");
			Application.LoadLevel(4);
		}
	}

	public virtual void Update()
	{
		// Both coroutines started here return at once while one is still pending, so calling them
		// every frame keeps at most one active wait each.
		this.sometimes();
		if (this.demo)
			this.StartCoroutine_Auto(this.time_down());
	}

	/// <summary>
	/// Counts demo time down by one each second and shows it in GUI_Time. At zero it shows a
	/// message, waits 6 seconds, opens a store link and quits.
	/// </summary>
	public virtual IEnumerator time_down()
	{
		if (this.second)
		{
			this.second = false;
			yield return new UnityEngine.WaitForSeconds(1);
			this.time = this.time - 1;
			this.time_one = true;
			this.second = true;
			GameObject.Find("GUI_Time").guiText.text = "DEMO TIME " + this.time;
			if (this.time == 0)
			{
				this.GUI_Message.SendMessage("ApplyMessage", "!!! DEMO TIME END !!!\nDO YOU WANT FULL VERSION?");
				this.time_one = false;
				yield return new UnityEngine.WaitForSeconds(6);
				Application.OpenURL("https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
				Application.Quit();
			}
		}
	}

}

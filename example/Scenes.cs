/*
 * Builds the objects that the scripts look up by name and tag, in place of scene files. Load
 * serves as the engine's SceneLoader: it builds scene 0 or scene 2, and any other index builds
 * nothing. Make creates a named, tagged GameObject and adds each listed component type through the
 * generic AddComponent, so each script it adds gets Awake as soon as it is attached. Game creates
 * the GUI elements, lights, six Drzwi objects, three souls, a zombie and the player, and fills in
 * the player's GameController fields.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the scenes of the game's path from the names the scripts look up, as the engine would
/// load them: scene 0, the main menu, and scene 2, the game.
/// </summary>
public static class Scenes
{
	public static GameObject Make(string name, string tag, params Type[] parts)
	{
		var o = new GameObject(name) { tag = tag };
		foreach (var part in parts)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(o, null);
		return o;
	}

	public static void Load(int level)
	{
		if (level == 0) Menu();
		if (level == 2) Game();
	}

	public static Menu_Start Menu()
	{
		Make("loading", "Untagged", typeof(GUITexture)).guiTexture.enabled = false;
		return Make("Menu", "Untagged", typeof(AudioSource), typeof(Menu_Start)).GetComponent<Menu_Start>();
	}

	public static GameController Game()
	{
		foreach (var name in new[] { "GUI_Live_Bar", "GUI_Live2", "GUI_Soul_Bar", "GUI_Soul2", "GUI_Blood", "GUI_Invisible" })
			Make(name, "Untagged", typeof(GUITexture)).guiTexture.enabled = false;
		foreach (var name in new[] { "GUI_HOW_BOMB", "GUI_HOW_DYNAMITE", "GUI_Time" })
			Make(name, "Untagged", typeof(GUIText));
		Make("GUI_Message", "Untagged", typeof(GUIText), typeof(GUIMessage));
		Make("PlayerZombie", "Untagged", typeof(Animation));
		Make("Main Camera", "MainCamera", typeof(Camera));
		Make("P-Bubbles", "Untagged", typeof(Renderer));
		Make("P-Dust Storm", "Untagged", typeof(Renderer));
		for (int i = 1; i <= 6; i++)
			Make("Drzwi0" + i, "Untagged", typeof(Collider)).transform.position = new Vector3(100 + 10 * i, 0, 0);
		for (int i = 0; i < 3; i++)
			Make("Soul", "gold", typeof(Collider)).transform.position = new Vector3(5 * i + 5, 0, 0);
		// Prefabs are kept out of the live object list, so Find does not see them and physics does
		// not make the bomb fall before Instantiate copies it into the scene.
		var explosion = Engine.Prefab("Explosion");
		var bomb = Engine.Prefab("Bomb");
		bomb.tag = "bomb";
		bomb.AddComponent<Rigidbody>();
		bomb.AddComponent<Collider>().radius = 0.2f;
		var zombie = Make("Zombie", "zombie", typeof(Collider), typeof(Animation), typeof(AudioSource), typeof(ZombieController));
		zombie.transform.position = new Vector3(-40, 0, 0);
		zombie.GetComponent<ZombieController>().ExplosionObject = explosion;
		var player = Make("Player", "Player", typeof(CharacterController), typeof(AudioSource));
		// Awake runs as soon as the script is added, but Start waits for the next Step. By then
		// the lights, shoot_point and both prefab fields below have been filled in.
		var game = player.AddComponent<GameController>();
		game.ThunderLight = Make("ThunderLight", "Untagged", typeof(Light)).light;
		game.ThunderLight.enabled = false;
		game.DayLight = Make("DayLight", "Untagged", typeof(Light)).light;
		game.DayLight2 = Make("DayLight2", "Untagged", typeof(Light)).light;
		game.shoot_point = Make("shoot_point", "Untagged");
		game.shoot_point.transform.position = new Vector3(0, 1, 1);
		game.BombPrefab = bomb.transform;
		game.DynamitePrefab = bomb.transform;
		return game;
	}
}

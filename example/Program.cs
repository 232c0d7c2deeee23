/*
 * Plays one scripted session against the stub engine. It builds the menu, clicks Start and lets
 * the game scene load, then puts the player on each soul and moves it toward the zombie before
 * going back to the menu. Play steps 0.02 s frames and prints a status line only when it differs
 * from the last one. The static shown keeps that line across calls, so a state that holds for many
 * frames prints once.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads scene 0, then whatever scene the scripts load, and plays a short
/// session as a player would, printing what the scripts show.
/// </summary>
public static class Program
{
	static string shown = "";

	static void Play(float seconds)
	{
		for (float t = 0; t < seconds && !Engine.Quit; t += 0.02f)
		{
			Engine.Step();
			var message = GameObject.Find("GUI_Message");
			var game = GameObject.Find("Player")?.GetComponent<GameController>();
			string now = message == null || game == null ? "" :
				$"message \"{message.guiText.text.Replace("\n", " / ")}\", health {game.live_player}, souls {game.gold}/{game.gold_max}, level {game.level}";
			if (now != shown && now != "")
				Console.WriteLine(now);
			shown = now;
		}
	}

	public static void Main()
	{
		Engine.Reset();
		// This is set before the first click because a script's LoadLevel only takes effect at the
		// end of a frame, when the engine calls this loader to build the next scene.
		Engine.SceneLoader = Scenes.Load;
		Console.WriteLine("scene 0: the main menu");
		Scenes.Menu();
		Play(0.1f);
		Console.WriteLine("the player clicks Start");
		// At 800 by 600 this is the point (680, 120), in GUI coordinates with y down.
		Engine.Click(Screen.width * 85 / 100, Screen.height * 20 / 100);
		Play(1.5f);
		Play(6);
		var player = GameObject.Find("Player").transform;
		foreach (var soul in GameObject.FindGameObjectsWithTag("gold"))
		{
			Console.WriteLine("the player walks onto a soul at " + soul.transform.position);
			player.position = soul.transform.position;
			Play(1.2f);
		}
		player.position = new Vector3(-12, 0, 0);
		Console.WriteLine("the player walks toward the zombie and waits");
		Play(12);
		Console.WriteLine("the player presses Escape and clicks Main Menu");
		Engine.Press(KeyCode.Escape);
		Play(0.1f);
		Engine.Click(Screen.width * 45 / 100, Screen.height * 65 / 100);
		Play(1.5f);
		Console.WriteLine("loaded level: " + Engine.LoadedLevel + (GameObject.Find("Menu") != null ? " (the main menu)" : ""));
	}
}

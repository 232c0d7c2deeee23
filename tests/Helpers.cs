using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, offline: the game's hosts do not resolve here.</summary>
public abstract class Scene
{
	static string folder;
	static int port;
	protected readonly StringWriter log = new StringWriter();

	protected Scene()
	{
		Engine.Reset();
		HttpClient.DefaultProxy = new WebProxy();
		Console.SetOut(log);
	}

	protected static GameObject Make(string name, string tag = "Untagged", params Type[] parts) => Scenes.Make(name, tag, parts);

	/// <summary>Clicks at a point given in percent of the screen, in GUI coordinates.</summary>
	protected static void Click(float x, float y)
	{
		Engine.Click(Screen.width * x / 100, Screen.height * y / 100);
		Engine.Step();
	}

	/// <summary>Routes downloads through the ad server stand-in, which answers with these files.</summary>
	protected static void Online(string choice, string link = "https://ads.example/quit")
	{
		if (folder == null)
		{
			folder = Directory.CreateTempSubdirectory().FullName;
			port = new AdServer(folder, 0).Start();
		}
		File.WriteAllText(Path.Combine(folder, "all.html"), choice);
		File.WriteAllText(Path.Combine(folder, "ads_quit_link.html"), link);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
	}
}

// Stand-in for the Unity engine's services (Time, Screen, Input, GUI, Application, PlayerPrefs,
// WWW, SystemInfo, Debug and settings): only the members the scripts in src/ use. There is no
// window, device, store or browser here: URLs are kept and printed, vibrations counted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { Escape, F10, Home }
	public enum SystemLanguage { English, German, French, Spanish, Italian, Polish, Russian, Portuguese, Chinese, Japanese, Unknown }

	public struct Touch
	{
		public Vector2 position;
	}

	public class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => (float)Engine.delta;
	}

	public static class Screen
	{
		public static int width = 800, height = 600, sleepTimeout;
		public static bool showCursor = true;
		/// <summary>
		/// The new size applies at once, unlike Unity, which applies a resolution change when the
		/// current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class QualitySettings
	{
		internal static int level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
		public static int GetQualityLevel() => level;
	}

	public static class RenderSettings
	{
		public static bool fog = true;
	}

	public static class Handheld
	{
		public static void Vibrate() => Engine.Vibrations++;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
		/// <summary>
		/// There is no held-key state, so this is true only in the frame the host pressed the key,
		/// whereas Unity's GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => Engine.mouse.Contains(button);
		public static Touch[] touches => Engine.touches.ToArray();
	}

	/// <summary>A button is true in the frame the host clicked inside it (GUI coordinates, y down).</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Engine.Drawn.Add(text);
			if (Engine.click is Vector2 p && position.Contains(p))
			{
				Engine.click = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text) => Engine.Drawn.Add(text);
		public static void Box(Rect position, string text, GUIStyle style) => Engine.Drawn.Add(text);
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) => Engine.Drawn.Add(text);
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown;

		public static void LoadLevel(int index) => Engine.LoadLevel(index);

		public static void Quit()
		{
			Engine.Quit = true;
			Console.WriteLine("[engine] application quit");
		}

		public static void OpenURL(string url)
		{
			Engine.Urls.Add(url);
			Console.WriteLine("[engine] open url " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are kept only in memory for this process, and Engine.Reset clears them, whereas
		/// Unity stores them on disk between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
	}

	/// <summary>A real HTTP GET; error is set on any failure. A coroutine that yields it waits until it is done.</summary>
	public class WWW
	{
		readonly Task<(string text, string error)> download;

		public WWW(string url) { download = Task.Run(() => Get(url)); }

		static async Task<(string, string)> Get(string url)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
				using var response = await client.GetAsync(url);
				string body = await response.Content.ReadAsStringAsync();
				return response.IsSuccessStatusCode ? (body, null) : ("", (int)response.StatusCode + " " + response.ReasonPhrase);
			}
			catch (Exception e)
			{
				return ("", e.Message);
			}
		}

		internal bool Wait() => download.Wait(TimeSpan.FromSeconds(30));
		public bool isDone => download.IsCompleted;
		public string text => download.Result.text;
		public string error => download.Result.error;
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	/// <summary>This machine's values where .NET has them; there is no graphics device.</summary>
	public static class SystemInfo
	{
		public static int processorCount = Environment.ProcessorCount;
		public static string operatingSystem => RuntimeInformation.OSDescription;
		public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static string deviceModel => Environment.MachineName;
		public static string deviceUniqueIdentifier => File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
		public static string graphicsDeviceName => "no graphics device";
		public static string graphicsDeviceVersion => "no graphics device";
		public static string graphicsDeviceVendor => "no graphics device";
		public static int graphicsShaderLevel => 0;
	}
}

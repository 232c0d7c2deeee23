// Stand-in for the Unity engine's player loop: frames of 0.02 s, messages found by name,
// coroutines, deferred Destroy and LoadLevel. The host (the example or a test) drives it through
// the public members of Engine; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public double until;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame, levelToLoad = -1;
		internal static double time, delta;
		internal static Vector2? click;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly HashSet<int> mouse = new HashSet<int>();
		internal static readonly List<Touch> touches = new List<Touch>();

		/// <summary>Builds the scene for a level that a script loads.</summary>
		public static Action<int> SceneLoader;
		public static int LoadedLevel = -1;
		public static bool Quit;
		public static readonly List<string> Urls = new List<string>();
		/// <summary>The text of every button and label the last frame drew.</summary>
		public static readonly List<string> Drawn = new List<string>();
		public static int Vibrations;

		internal static IEnumerable<GameObject> Live => objects.Where(o => !o.destroyed);

		public static void Reset()
		{
			objects.Clear(); routines.Clear(); doomed.Clear(); Urls.Clear(); Drawn.Clear();
			keys.Clear(); mouse.Clear(); touches.Clear(); click = null;
			PlayerPrefs.prefs.Clear();
			Physics.Reset();
			SceneLoader = null; LoadedLevel = levelToLoad = -1; Quit = false; Vibrations = 0;
			frame = 0; time = 0;
			Time.timeScale = 1;
			Screen.width = 800; Screen.height = 600; Screen.showCursor = true;
			QualitySettings.level = 0; RenderSettings.fog = true;
			SystemInfo.processorCount = Environment.ProcessorCount;
			AdvertisementHandler.AdsEnabled = false;
		}

		/// <summary>A GameObject kept out of the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Click(float x, float y) => click = new Vector2(x, y);
		public static void Press(KeyCode key) => keys.Add(key);
		public static void MouseDown(int button) => mouse.Add(button);
		public static void Touch(float x, float y) => touches.Add(new Touch { position = new Vector2(x, y) });

		/// <summary>Steps frames for this much game time, or until the application quits.</summary>
		public static void Run(float seconds)
		{
			for (double end = time + seconds - 1e-6; time < end && !Quit;)
				Step();
		}

		public static void Step()
		{
			frame++;
			// Each frame advances game time by exactly 0.02 s times timeScale, unlike Unity, where
			// deltaTime follows the real time a frame took.
			delta = 0.02 * Time.timeScale;
			time += delta;
			Physics.Step((float)delta);
			var scripts = Live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in scripts.Where(b => !b.started && b.enabled && !b.destroyed))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			Each(scripts, "Update");
			foreach (var r in routines.ToList())
				if (r.frame < frame && !r.owner.destroyed && routines.Contains(r) && Due(r))
					Advance(r);
			Each(scripts, "LateUpdate");
			Drawn.Clear();
			// OnGUI is called once per frame here, unlike Unity, which calls it once per GUI
			// event, so several times a frame.
			Each(scripts, "OnGUI");
			keys.Clear(); mouse.Clear(); touches.Clear(); click = null;
			EndOfFrame();
		}

		static void Each(List<MonoBehaviour> scripts, string message)
		{
			foreach (var b in scripts.Where(b => b.enabled && !b.destroyed).ToList())
				Call(b, message, null);
		}

		static bool Due(Routine r)
		{
			// A coroutine waiting on a WWW blocks the whole frame until the download ends or 30 s
			// pass, unlike Unity, which keeps running frames and resumes the coroutine once the
			// download is done.
			if (r.wait is WWW www)
				return www.Wait();
			if (r.wait is WaitForEndOfFrame)
				return false;
			return !(r.wait is WaitForSeconds) || time >= r.until - 1e-6;
		}

		static void EndOfFrame()
		{
			foreach (var r in routines.Where(r => r.wait is WaitForEndOfFrame && !r.owner.destroyed).ToList())
				Advance(r);
			foreach (var d in doomed.Where(d => d.at <= time + 1e-6).ToList())
			{
				doomed.Remove(d);
				Remove(d.obj);
			}
			if (levelToLoad < 0)
				return;
			foreach (var o in objects.ToList())
				Remove(o);
			objects.Clear(); routines.Clear(); doomed.Clear();
			LoadedLevel = levelToLoad;
			levelToLoad = -1;
			Console.WriteLine("[engine] level " + LoadedLevel + " loaded");
			SceneLoader?.Invoke(LoadedLevel);
		}

		internal static void LoadLevel(int level) => levelToLoad = level;

		internal static void Destroy(Object obj, float t) => doomed.Add((obj, time + t));

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject o)
			{
				objects.Remove(o);
				o.components.ForEach(c => c.destroyed = true);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			routines.RemoveAll(r => r.owner.destroyed);
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && objects.Contains(c.gameObject))
				Call(b, "Awake", null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Advance(new Routine { owner = owner, body = body });
			return new Coroutine();
		}

		static void Advance(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w)
				r.until = time + w.seconds;
			if (!routines.Contains(r))
				routines.Add(r);
		}

		/// <summary>Sends a message to every script of the object, as GameObject.SendMessage does.</summary>
		internal static void Send(GameObject target, string message, object value, bool requireReceiver = true)
		{
			bool received = false;
			foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
				received |= Call(b, message, value);
			if (!received && requireReceiver)
				Debug.Log("SendMessage " + message + " has no receiver!");
		}

		static bool Call(MonoBehaviour b, string message, object value)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == message);
			if (m == null || b.destroyed)
				return m != null;
			var args = m.GetParameters().Length == 0 ? null : new[] { value };
			if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				StartCoroutine(b, routine);
			return true;
		}
	}
}

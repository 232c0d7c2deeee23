// Stand-in for the Unity engine's objects and components (UnityEngine.Object, GameObject,
// Component, MonoBehaviour and the parts the scripts drive). Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj, float t = 0) { if (obj != null) Engine.Destroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0) => Destroy(obj, t);

		/// <summary>Copies the original's GameObject into the scene as "name(Clone)".</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			// Every field of each component, private ones included, is copied as it stands by
			// MemberwiseClone, so reference fields such as arrays and lists point at the
			// original's objects. Unity instead clones serialized data into new objects.
			var parts = source.components.Where(c => !(c is Transform)).Select(c => c.Copy()).ToList();
			foreach (var c in parts) copy.Add(c);
			foreach (var c in parts) Engine.Awake(c);
			return original is GameObject ? copy : copy.components.First(c => c.GetType() == original.GetType());
		}

		/// <summary>As in the engine, a destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b) =>
			ReferenceEquals(a, b) || (a is null ? b.destroyed : b is null && a.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Add(transform);
			Engine.objects.Add(this);
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Add(c);
			Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);

		public static GameObject Find(string name) => Engine.Live.FirstOrDefault(o => o.name == name);
		public static GameObject FindWithTag(string tag) => Engine.Live.FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(o => o.tag == tag).ToArray();

		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public Light light => GetComponent<Light>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		internal virtual Component Copy() => (Component)MemberwiseClone();

		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Camera camera => gameObject.camera;
		public Light light => gameObject.light;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public Rigidbody rigidbody => gameObject.rigidbody;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public static void print(object message) => Debug.Log(message);

		internal override Component Copy()
		{
			var c = (MonoBehaviour)base.Copy();
			c.started = false;
			return c;
		}
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Objects have no parents here, so this is always localScale, whereas Unity multiplies in
		/// the parents' scales.
		/// </summary>
		public Vector3 lossyScale => localScale;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class GUIStyle { }
	public class GUILayoutOption { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>Set by any play, cleared by Stop; no sound is made.</summary>
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		/// <summary>
		/// Any name is accepted and true is returned, unlike Unity, which returns false when the
		/// Animation has no clip of that name.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void Stop() => playing = null;
		/// <summary>
		/// This stays true for the last name played until Stop or another Play, since no clip ever
		/// ends here; in Unity a clip that does not loop stops playing at its end.
		/// </summary>
		public bool IsPlaying(string animation) => playing == animation;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a new state here, unlike Unity, which returns null for it.
				if (!states.TryGetValue(name, out var state))
					states[name] = state = new AnimationState();
				return state;
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float far = 1000;
	}

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Color color;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy()
		{
			var c = (Renderer)base.Copy();
			c.material = new Material { mainTexture = material.mainTexture, mainTextureScale = material.mainTextureScale, color = material.color };
			return c;
		}
	}

	public class GUIElement : Behaviour
	{
		public Rect pixelInset;
		/// <summary>Whether a screen point (y up) falls in the element's pixel inset.</summary>
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUITexture : GUIElement { }

	public class GUIText : GUIElement
	{
		public string text = "";
	}
}

// A stand-in for the parts of the Unity engine that the scripts in src/ call, not Unity itself. It keeps
// the scene's objects and runs their frames: messages, coroutines, invokes, contacts between boxes,
// destroys and level loads, with the vector and rotation math; rendering and sound only store or
// print what they would show or play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: the levels it builds by name, the objects of the scene, and one frame.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static double now;

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Destroys every object of the scene, with their routines, and builds the level named.
		/// </summary>
		public static void LoadLevel(string name)
		{
			objects.Clear();
			Application.pending = null;
			Application.loadedLevelName = name;
			levels[name]();
		}

		/// <summary>
		/// Runs one frame of deltaTime seconds with the keys named held.
		/// </summary>
		public static void Frame(float deltaTime, params string[] keys)
		{
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Input.before = Input.held;
			Input.held = new HashSet<string>(keys);
			// What is made in this frame wakes in the next.
			List<MonoBehaviour> scripts = Active<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts.Where(s => !s.awoken))
			{
				script.awoken = true;
				Send(script, "Awake");
			}
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			foreach (MonoBehaviour script in scripts)
			{
				Send(script, "Update");
			}
			foreach (MonoBehaviour script in scripts)
			{
				script.ResumeDue();
			}
			Contacts();
			objects.RemoveAll(o => o.destroyAt <= now);
			if (Application.pending != null)
			{
				LoadLevel(Application.pending);
			}
		}

		static List<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

		internal static void Send(MonoBehaviour script, string message, params object[] args)
		{
			script.GetType().GetMethod(message)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void Contacts()
		{
			List<Collider> boxes = Active<Collider>();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (boxes[i].Overlaps(boxes[j]) && overlapping.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
					{
						boxes[i].Enter(boxes[j]);
						boxes[j].Enter(boxes[i]);
					}
				}
			}
			touching = overlapping;
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Clones the object that original is or is on, with copies of its components, and returns
		/// the clone of the same kind as original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject clone = new GameObject(source.name) { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Object result = clone;
			foreach (Component part in source.components)
			{
				Component copy = clone.Add(part.GetType());
				foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(copy, field.GetValue(part));
				}
				if (part == original)
				{
					result = copy;
				}
			}
			return result;
		}

		/// <summary>
		/// Removes the object at the end of the frame in which t seconds have passed; the earliest
		/// time asked for stands.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			GameObject target = (GameObject) obj;
			target.destroyAt = Math.Min(target.destroyAt, Engine.now + t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		internal double destroyAt = double.MaxValue;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T) Add(typeof(T));

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

		internal Component Add(Type type)
		{
			Component part = (Component) Activator.CreateInstance(type);
			part.gameObject = this;
			components.Add(part);
			return part;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public Renderer renderer => gameObject.GetComponent<Renderer>();

		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public GUIText guiText => gameObject.GetComponent<GUIText>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		readonly List<(IEnumerator routine, double wakeAt)> waiting = new List<(IEnumerator, double)>();

		public void StartCoroutine(IEnumerator routine) => Resume(routine);

		public void StartCoroutine_Auto(IEnumerator routine) => Resume(routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Resume(Repeat(methodName, Engine.now + time, repeatRate));

		public static void print(object message) => Console.WriteLine(message);

		void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				waiting.Add((routine, Engine.now + ((WaitForSeconds) routine.Current).seconds));
			}
		}

		IEnumerator Repeat(string methodName, double next, float rate)
		{
			while (true)
			{
				for (; next <= Engine.now; next += rate)
				{
					Engine.Send(this, methodName);
				}
				yield return new WaitForSeconds((float) (next - Engine.now));
			}
		}

		internal void ResumeDue()
		{
			foreach ((IEnumerator routine, double wakeAt) due in waiting.Where(w => w.wakeAt <= Engine.now).ToList())
			{
				waiting.Remove(due);
				Resume(due.routine);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward => Vector3.From(N.Vector3.Transform(N.Vector3.UnitZ, rotation.value));
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		internal N.Vector3 numerics => new N.Vector3(x, y, z);

		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	/// <summary>
	/// A rotation in Unity's axes: +z forward, +y up, +x right.
	/// </summary>
	public struct Quaternion
	{
		internal N.Quaternion value;

		public static Quaternion identity => new Quaternion { value = N.Quaternion.Identity };

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			if (forward.numerics == N.Vector3.Zero)
			{
				return identity;
			}
			N.Vector3 ahead = N.Vector3.Normalize(forward.numerics);
			N.Vector3 right = N.Vector3.Cross(upwards.numerics, ahead);
			// Looking straight along upwards leaves no right of its own: +x serves.
			right = right.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(right);
			N.Vector3 up = N.Vector3.Cross(ahead, right);
			N.Matrix4x4 turn = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, ahead.X, ahead.Y, ahead.Z, 0, 0, 0, 0, 1);
			return new Quaternion { value = N.Quaternion.CreateFromRotationMatrix(turn) };
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { value = N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)) };
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// The keys held in this frame and in the one before, by Unity's key names ("a", "up", "escape").
	/// </summary>
	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

		public static bool GetKey(string name) => held.Contains(name);

		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());

		public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);

		public static bool anyKeyDown => held.Any(k => !before.Contains(k));
	}

	public static class Time
	{
		public static float time => (float) Engine.now;

		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();

		public static int Range(int min, int max) => numbers.Next(min, max);
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Set by Quit, so that the host ends.
		/// </summary>
		public static bool quitRequested;

		internal static string pending;

		public static void LoadLevel(string name) => pending = name;

		public static void Quit() => quitRequested = true;
	}

	public class Collider : Component
	{
		/// <summary>
		/// The box's size, centred on the object's position.
		/// </summary>
		public Vector3 size;

		internal bool Overlaps(Collider other)
		{
			Vector3 apart = transform.position - other.transform.position;
			return Math.Abs(apart.x) * 2 < size.x + other.size.x && Math.Abs(apart.y) * 2 < size.y + other.size.y && Math.Abs(apart.z) * 2 < size.z + other.size.z;
		}

		internal void Enter(Collider other)
		{
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Send(script, "OnCollisionEnter", new Collision { collider = other });
			}
		}
	}

	public class Collision
	{
		public Collider collider;

		public Transform transform => collider.transform;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays by printing the clip's name: the stand-in for a speaker.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => Console.WriteLine("sound: " + clip.name);
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class ParticleEmitter : Component
	{
	}

	public struct Color
	{
		public static Color white => new Color();
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing: there is no renderer.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}
}

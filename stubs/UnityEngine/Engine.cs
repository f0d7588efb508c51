// Stand-in for the Unity engine (not the engine): the scene's objects and components that the
// game's scripts call, written from those calls, and Player, the frame loop that runs them.
// The sound device, the Android Java side and the store are not rebuilt: what is asked of them
// is printed as a line and kept in Player.Lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Copies the GameObject of original with all its components to the scene's root;
		/// references to the original's own object and components point at the copy's.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			var copies = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
			foreach (Component component in source.m_components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.m_components.Add(clone);
				copies[component] = clone;
			}
			foreach (Component clone in copy.m_components)
				foreach (FieldInfo field in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (field.GetValue(clone) is object value && copies.TryGetValue(value, out object mapped))
						field.SetValue(clone, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			return (Object)copies[original];
		}

		/// <summary>Removes the GameObject and its children at the end of the frame, or after t seconds.</summary>
		public static void Destroy(Object obj, float t = 0) => Player.s_destroys.Add(((GameObject)obj, Time.time + t));
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_destroyed;
		bool m_active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.s_scene.Add(this);
		}

		public Transform transform => (Transform)m_components[0];
		public bool activeSelf => m_active;
		internal bool Live => m_active && !m_destroyed && (transform.parent == null || transform.parent.gameObject.Live);
		public void SetActive(bool value) => m_active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			m_components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => m_components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method of that name on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToList())
				Player.Call(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	/// <summary>Position, parent offsets only; Translate moves along the world's axes.</summary>
	public class Transform : Component
	{
		Transform m_parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get => m_parent;
			set { Vector3 world = position; m_parent = value; position = world; }
		}

		public Vector3 position
		{
			get => m_parent == null ? localPosition : m_parent.position + localPosition;
			set => localPosition = m_parent == null ? value : value - m_parent.position;
		}

		public void Translate(Vector3 translation) => position += translation;
		public void Rotate(Vector3 eulers) => rotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the named coroutine to its first yield now, then on from frame to frame.</summary>
		public void StartCoroutine(string methodName)
		{
			var routine = new Player.Routine { owner = this, name = methodName, body = (IEnumerator)Player.Call(this, methodName) };
			Player.s_routines.Add(routine);
			Player.Resume(routine);
		}

		public void StopCoroutine(string methodName) => Player.s_routines.RemoveAll(r => r.owner == this && r.name == methodName);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public static Camera main => Player.Live().Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();
		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 point) => transform.position + new Vector3(
			(point.x / Screen.width * 2 - 1) * HalfWidth, (point.y / Screen.height * 2 - 1) * orthographicSize, point.z);

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 d = point - transform.position;
			return new Vector3((d.x / HalfWidth + 1) * Screen.width / 2, (d.y / orthographicSize + 1) * Screen.height / 2, d.z);
		}

		public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), direction = new Vector3(0, 0, 1) };
	}

	public static class Physics
	{
		/// <summary>The nearest box of a live object ahead of the ray along +z, within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			float nearest = float.MaxValue;
			foreach (GameObject obj in Player.Live())
				foreach (BoxCollider box in obj.m_components.OfType<BoxCollider>())
				{
					Vector3 at = obj.transform.position, scale = obj.transform.localScale;
					float ahead = at.z - box.size.z * scale.z / 2 - ray.origin.z;
					if (Math.Abs(ray.origin.x - at.x) <= box.size.x * scale.x / 2 && Math.Abs(ray.origin.y - at.y) <= box.size.y * scale.y / 2
						&& ahead >= 0 && ahead <= distance && ahead < nearest)
					{
						nearest = ahead;
						hit.collider = box;
					}
				}
			return hit.collider != null;
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>Mass 1, moved by its velocity under gravity each frame.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>No sound device: each request is printed.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Player.Print("sound: play " + clip.name); }
		public void Stop() { isPlaying = false; Player.Print("sound: stop " + clip.name); }
		public void PlayOneShot(AudioClip oneShot) => Player.Print("sound: " + oneShot.name);
	}

	/// <summary>No Java side: each call is printed.</summary>
	public class AndroidJavaObject : System.IDisposable
	{
		readonly string m_name;
		public AndroidJavaObject(string name) { m_name = name; }
		public void Dispose() { }
		public override string ToString() => m_name;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(this + "." + fieldName);
		public void CallStatic(string methodName, params object[] args) => Player.Print($"java: {this}.{methodName}({string.Join(", ", args)})");
	}

	public static class Application
	{
		public static void Quit()
		{
			Player.Print("quit");
			Player.Quit = true;
		}
	}

	/// <summary>Not engine API: the frame loop that plays the engine's part.</summary>
	public static class Player
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static readonly List<GameObject> s_scene = new List<GameObject>();
		internal static readonly List<Routine> s_routines = new List<Routine>();
		internal static readonly List<(GameObject obj, float at)> s_destroys = new List<(GameObject, float)>();
		static readonly HashSet<MonoBehaviour> s_started = new HashSet<MonoBehaviour>();
		static int s_frame;

		/// <summary>What the sound device, the Java side and Quit were asked, in order.</summary>
		public static readonly List<string> Lines = new List<string>();
		public static bool Quit { get; internal set; }

		/// <summary>An empty scene at time 0.</summary>
		public static void Reset()
		{
			s_scene.Clear();
			s_routines.Clear();
			s_destroys.Clear();
			s_started.Clear();
			Lines.Clear();
			Quit = false;
			Time.time = 0;
		}

		/// <summary>The objects that are active with all their parents and whose name starts so.</summary>
		public static List<GameObject> Live(string prefix = "") => s_scene.Where(o => o.Live && o.name.StartsWith(prefix)).ToList();

		/// <summary>One frame: a tap at a screen point or a key is seen for this frame only.</summary>
		public static void Frame(float deltaTime, Vector3? tap = null, KeyCode key = KeyCode.None)
		{
			if (Quit) return;
			s_frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.s_tap = tap;
			Input.s_key = key;
			List<GameObject> live = Live();
			foreach (Rigidbody body in live.SelectMany(o => o.m_components.OfType<Rigidbody>()))
			{
				body.velocity += new Vector3(0, -9.81f, 0) * deltaTime;
				body.transform.position += body.velocity * deltaTime;
			}
			List<MonoBehaviour> behaviours = live.SelectMany(o => o.m_components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.gameObject.Live && s_started.Add(behaviour)) Call(behaviour, "Start");
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.gameObject.Live) Call(behaviour, "Update");
			foreach (Routine routine in s_routines.ToList())
				if (routine.frame < s_frame && Time.time >= routine.resumeAt && routine.owner.gameObject.Live && s_routines.Contains(routine))
					Resume(routine);
			Input.s_tap = null;
			Input.s_key = KeyCode.None;
			foreach (var due in s_destroys.Where(d => d.at <= Time.time).ToList())
			{
				s_destroys.Remove(due);
				foreach (GameObject obj in s_scene.Where(o => Within(o, due.obj)).ToList())
				{
					obj.m_destroyed = true;
					s_scene.Remove(obj);
				}
			}
		}

		static bool Within(GameObject obj, GameObject root) => obj == root || (obj.transform.parent != null && Within(obj.transform.parent.gameObject, root));

		internal static void Resume(Routine routine)
		{
			routine.frame = s_frame;
			if (!routine.body.MoveNext()) s_routines.Remove(routine);
			else routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		/// <summary>Calls a method of the behaviour by name, as the engine does with its messages.</summary>
		internal static object Call(MonoBehaviour behaviour, string methodName, object value = null)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
			return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Print(string line)
		{
			Console.WriteLine(line);
			Lines.Add(line);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine.dll, Unity 4): only the members the game's scripts call, and Engine, a plain
// frame loop that the player program drives. Nothing is drawn: the console is the screen and the speakers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			foreach(Type type in types)
				AddComponent(type);
			Engine.objects.Add(this);
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool CompareTag(string tag) { return this.tag == tag; }
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }

		// calls the method of that name on each enabled script, private or not, as Unity does
		public void SendMessage(string method, object value = null)
		{
			foreach(MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo info = script.GetType().GetMethod(method, Engine.flags);
				if(script.enabled && info != null)
					info.Invoke(script, info.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		private List<IEnumerator> routines = new List<IEnumerator>();

		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, Engine.flags).Invoke(this, null);
			if(routine.MoveNext())
				routines.Add(routine);
		}

		internal void Resume()
		{
			foreach(IEnumerator routine in routines.ToArray())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if(wait != null && (wait.seconds -= Time.deltaTime) > 0)
					continue;
				if(!routine.MoveNext())
					routines.Remove(routine);
			}
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field here: setting it keeps localPosition, so the world position moves, while
		/// Unity's parent setter keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 position
		{
			// Ignores the parents' scale, unlike Unity, where a scaled parent also scales the
			// child's offset.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}
	}

	public class Texture : Object
	{
	}

	// a material here has one texture, the main one ("_MainTex")
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		/// <summary>
		/// The property name is ignored: any name sets the main texture, where Unity sets the named
		/// property.
		/// </summary>
		public void SetTexture(string property, Texture texture) { mainTexture = texture; }
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string property, Vector2 scale) { mainTextureScale = scale; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Behaviour
	{
		private Material shared = new Material();
		private bool own = true;

		// a material that was set is shared until it is read: then this renderer gets its own copy
		public Material material
		{
			get
			{
				if(!own)
					shared = shared.Copy();
				own = true;
				return shared;
			}
			set
			{
				shared = value;
				own = false;
			}
		}
	}

	public class TextMesh : Component
	{
		public string text;
		public int fontSize;
	}

	// a box: the transform's world position and scale
	public class Collider : Behaviour
	{
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, freezeRotation;
		internal Vector3? moveTo;
		public void MovePosition(Vector3 position) { moveTo = position; }
		/// <summary>
		/// Adds straight to angularVelocity; Unity's default force mode scales torque by the body's
		/// inertia and the time step.
		/// </summary>
		public void AddTorque(float x, float y, float z) { angularVelocity += new Vector3(x, y, z); }
	}

	// orthographic only: the ray goes straight ahead (+z) from the screen point
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main { get { return Engine.All<Camera>().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera")); } }
		private float unit { get { return orthographicSize * 2 / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 point)
		{
			Vector3 offset = new Vector3(point.x - Screen.width / 2f, point.y - Screen.height / 2f, 0) * unit;
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 offset = (point - transform.position) * (1 / unit);
			return new Vector3(offset.x + Screen.width / 2f, offset.y + Screen.height / 2f, point.z - transform.position.z);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time, volume = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + clip.name + (AudioListener.volume * volume > 0 ? "" : " (muted)")); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity)
		{
			hit = new RaycastHit();
			foreach(Collider box in Engine.All<Collider>().Where(c => c.enabled))
			{
				float near = 0, far = distance;
				for(int axis = 0; axis < 3; axis++)
				{
					float centre = box.transform.position[axis] - ray.origin[axis], half = box.transform.localScale[axis] / 2;
					float enter = (centre - half) / ray.direction[axis], exit = (centre + half) / ray.direction[axis];
					near = Math.Max(near, Math.Min(enter, exit));
					far = Math.Min(far, Math.Max(enter, exit));
				}
				// A box holding the ray's origin counts as hit at distance 0 here, while Unity
				// reports no hit on a collider the ray starts inside.
				if(near <= far && (hit.collider == null || near < hit.distance))
					hit = new RaycastHit { collider = box, point = ray.origin + ray.direction * near, distance = near };
			}
			return hit.collider != null;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			for(int axis = 0; axis < 3; axis++)
				if(Math.Abs(a.transform.position[axis] - b.transform.position[axis]) > (a.transform.localScale[axis] + b.transform.localScale[axis]) / 2)
					return false;
			return true;
		}

		// a plain bounce: the body's speed towards the other is turned back
		internal static void Bounce(Rigidbody body, Collider self, Collider other)
		{
			if(body == null)
				return;
			Vector3 normal = (self.transform.position - other.transform.position).normalized;
			float towards = Vector3.Dot(body.velocity, normal);
			if(towards < 0)
				body.velocity = body.velocity - normal * (2 * towards);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static List<Touch> touches = new List<Touch>();
		public static List<KeyCode> keysUp = new List<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		/// <summary>
		/// Only button 0 exists here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && (mouseDown || mouseHeld); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 800, where Unity reports the real screen or window size.
		/// </summary>
		public static int width = 480, height = 800;
	}

	public static class Time
	{
		public static float deltaTime, time, realtimeSinceStartup, timeScale = 1;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) { Engine.next = name; }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open URL " + url); }
	}

	public static class LayerMask
	{
		public static List<string> names = new List<string> { "Default" };
		public static int NameToLayer(string name) { return names.IndexOf(name); }
	}

	public static class Random
	{
		private static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// a path under the Resources folders, without its extension: .wav files are sounds, the rest textures
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
				.FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(folder, f), null).Replace('\\', '/') == path);
			if(file == null)
				return null;
			if(Path.GetExtension(file) != ".wav")
				return new Texture { name = path };
			byte[] wave = File.ReadAllBytes(file);
			return new AudioClip { name = path, length = (float)BitConverter.ToInt32(wave, 40) / BitConverter.ToInt32(wave, 28) };
		}
	}

	// kept in a file, so that they outlive the program
	public static class PlayerPrefs
	{
		private static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Platform_2_CYROVIA", "PlayerPrefs.txt");
		private static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = null;
			}
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if(values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
			Debug.Log("saved " + string.Join(", ", File.ReadAllLines(file)));
		}
	}

	// not Unity's: the stand-in's scene list and frame loop, driven by the player program
	public static class Engine
	{
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> build;
		public static string level, next;
		private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static IEnumerable<T> All<T>() where T : Component { return objects.SelectMany(o => o.components).OfType<T>().ToArray(); }

		// all the scene's objects are built first, then each script wakes
		public static void Load(string name)
		{
			Debug.Log("load level " + name);
			objects.Clear();
			touching.Clear();
			level = name;
			next = null;
			build(name);
			// Only Awake is sent; Unity also calls Start before a script's first Update, which
			// nothing here does.
			foreach(GameObject o in objects.ToArray())
				o.SendMessage("Awake");
		}

		public static void Frame()
		{
			// Each frame counts as exactly 1/60 s of real time, where Unity's realtimeSinceStartup
			// follows the clock.
			float real = 1 / 60f;
			Time.deltaTime = real * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += real;
			foreach(GameObject o in objects.ToArray())
				o.SendMessage("Update");
			foreach(MonoBehaviour script in All<MonoBehaviour>())
				script.Resume();
			foreach(AudioSource source in All<AudioSource>())
				if(source.isPlaying && (source.time += real) >= source.clip.length)
					source.isPlaying = false;
			// Physics and collision messages come after Update and coroutines here; Unity runs
			// them before Update.
			Simulate(Time.deltaTime);
			Input.mouseDown = Input.mouseUp = false;
			Input.keysUp.Clear();
			if(next != null)
				Load(next);
		}

		private static void Simulate(float deltaTime)
		{
			foreach(Rigidbody body in All<Rigidbody>())
			{
				if(body.useGravity && body.moveTo == null)
					body.velocity += Physics.gravity * deltaTime;
				body.transform.position = body.moveTo ?? body.transform.position + body.velocity * deltaTime;
				body.moveTo = null;
			}
			Collider[] boxes = All<Collider>().Where(c => c.enabled).ToArray();
			for(int i = 0; i < boxes.Length; i++)
				for(int j = i + 1; j < boxes.Length; j++)
				{
					Tuple<Collider, Collider> pair = Tuple.Create(boxes[i], boxes[j]);
					if(boxes[i].rigidbody == null && boxes[j].rigidbody == null)
						continue;
					if(!Physics.Overlap(boxes[i], boxes[j]))
						touching.Remove(pair);
					else if(touching.Add(pair))
					{
						Physics.Bounce(boxes[i].rigidbody, boxes[i], boxes[j]);
						Physics.Bounce(boxes[j].rigidbody, boxes[j], boxes[i]);
						boxes[i].gameObject.SendMessage("OnCollisionEnter", new Collision { collider = boxes[j] });
						boxes[j].gameObject.SendMessage("OnCollisionEnter", new Collision { collider = boxes[i] });
					}
				}
		}
	}
}

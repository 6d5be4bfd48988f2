// Stand-in for the Unity engine (namespace UnityEngine): the scene's objects and components, the
// frame loop that the host drives, time, messages and resources. Not Unity's code; only what the
// game calls and the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side, which Unity's player would do: the scene is kept here, loaded and run frame
	/// by frame.
	/// </summary>
	public static class Engine {

		public static List<GameObject> objects = new List<GameObject>();
		public static bool loaded;
		public static bool quit;

		static List<Routine> _routines = new List<Routine>();
		static List<GameObject> _destroyed = new List<GameObject>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string name;
			public float resumeTime;
		}

		/// <summary>
		/// Unloads the scene: its objects are disabled and gone, and time and input start again.
		/// </summary>
		public static void Clear() {
			foreach (GameObject o in objects.ToArray())
				o.active = false;
			objects.Clear();
			_routines.Clear();
			_destroyed.Clear();
			loaded = false;
			quit = false;
			Time.time = 0.0f;
			Input.Clear();
		}

		/// <summary>
		/// Awake runs on every component of the active objects, then OnEnable.
		/// </summary>
		public static void Load() {
			loaded = true;
			foreach (GameObject o in objects.ToArray())
				if (o.active) o.Awake();
			foreach (GameObject o in objects.ToArray())
				if (o.active) o.Enable();
		}

		public static void Frame() {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.active) behaviours.AddRange(o.Behaviours());
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && b.gameObject.active) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.gameObject.active) b.Send("Update");
			foreach (Routine r in _routines.ToArray())
				if (Time.time >= r.resumeTime) Step(r);
			foreach (GameObject o in _destroyed.ToArray())
				Remove(o);
			_destroyed.Clear();
			Input.EndFrame();
		}

		/// <summary>
		/// The frames of that many seconds, at least one, until Application.Quit.
		/// </summary>
		public static void Run(float seconds) {
			int frames = Math.Max(1, (int)Math.Round(seconds * Application.targetFrameRate));
			for (int i = 0; i < frames && !quit; i++)
				Frame();
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps, string name) {
			Routine r = new Routine();
			r.owner = owner;
			r.steps = steps;
			r.name = name;
			_routines.Add(r);
			Step(r);
		}

		internal static void StopRoutines(MonoBehaviour owner, string name) {
			_routines.RemoveAll(r => r.owner == owner && r.name == name);
		}

		static void Step(Routine r) {
			if (!objects.Contains(r.owner.gameObject) || !r.steps.MoveNext()) {
				_routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeTime = Time.time + (wait == null ? 0.0f : wait.seconds);
		}

		internal static void Destroy(GameObject o) {
			_destroyed.Add(o);
		}

		static void Remove(GameObject o) {
			o.active = false;
			objects.Remove(o);
			foreach (Transform child in o.transform.children.ToArray())
				Remove(child.gameObject);
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// The game object goes at the end of the frame, with its children.
		/// </summary>
		public static void DestroyObject(Object obj) {
			Engine.Destroy((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public Transform transform;

		bool _active = true;
		List<Component> _components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// The object's own flag, as in Unity 3: a loaded scene's behaviours wake when their object
		/// first turns active, are enabled while it is and disabled when it is not.
		/// </summary>
		public bool active {
			get { return _active; }
			set {
				if (_active == value)
					return;
				_active = value;
				if (!Engine.loaded)
					return;
				if (value) {
					Awake();
					Enable();
				} else {
					foreach (MonoBehaviour b in Behaviours())
						b.Disable();
				}
			}
		}

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			_components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return _components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		internal List<MonoBehaviour> Behaviours() {
			return _components.OfType<MonoBehaviour>().ToList();
		}

		internal void Awake() {
			foreach (MonoBehaviour b in Behaviours())
				if (_active) b.Awaken();
		}

		internal void Enable() {
			foreach (MonoBehaviour b in Behaviours())
				if (_active) b.Enable();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		bool _awake;
		bool _enabled;

		/// <summary>
		/// Runs the named method up to its first yield now and on in frame time.
		/// </summary>
		public void StartCoroutine(string methodName) {
			Engine.StartRoutine(this, (IEnumerator)Send(methodName), methodName);
		}

		/// <summary>
		/// Every coroutine that StartCoroutine began with that name on this script ends at once.
		/// </summary>
		public void StopCoroutine(string methodName) {
			Engine.StopRoutines(this, methodName);
		}

		public void Invoke(string methodName, float time) {
			Engine.StartRoutine(this, Delay(methodName, time), null);
		}

		IEnumerator Delay(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Send(methodName);
		}

		/// <summary>
		/// Calls the script's method of that name, public or not, as Unity's messages do; a script
		/// without one is passed over.
		/// </summary>
		internal object Send(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void Awaken() {
			if (!_awake) {
				_awake = true;
				Send("Awake");
			}
		}

		internal void Enable() {
			if (!_enabled) {
				_enabled = true;
				Send("OnEnable");
			}
		}

		internal void Disable() {
			if (_enabled) {
				_enabled = false;
				Send("OnDisable");
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time;

		/// <summary>
		/// One frame at the frame rate that the game asks for.
		/// </summary>
		public static float deltaTime { get { return 1.0f / Application.targetFrameRate; } }
	}

	public static class Application {
		/// <summary>
		/// Unity's frame rate on phones until the game sets its own.
		/// </summary>
		public static int targetFrameRate = 30;

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit() {
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine(message);
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>
		/// The text of Resources/path.txt beside the program, or null where there is none.
		/// </summary>
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file))
				return null;
			TextAsset asset = new TextAsset();
			asset.text = File.ReadAllText(file);
			return asset;
		}
	}
}

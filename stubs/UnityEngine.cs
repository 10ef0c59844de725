// Stand-in for the Unity engine (UnityEngine): a plain host that lets the game's scripts run, with real
// vector math. Only the members the scripts call, and Host: the scene table and the frame call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Removes the object at once and takes only GameObjects; Unity waits until after the
		/// current Update loop to destroy, and also destroys components.
		/// </summary>
		public static void Destroy(Object obj) {
			((GameObject)obj).Remove();
		}

		/// <summary>Copies the object, its components' fields and its children, then wakes the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeSelf) foreach (GameObject o in copy.Live()) o.Wake();
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>The active objects, or the components of type T on them.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o is T t ? new[] { t } : o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		internal bool kept, destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Awake and OnEnable run at once on an active object, later when it becomes active.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
			return c;
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			if (was) foreach (GameObject o in Live()) o.Disable();
			activeSelf = value;
			if (!was && activeInHierarchy) foreach (GameObject o in Live()) o.Wake();
		}

		/// <summary>
		/// Matches only the whole name, whereas Unity also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToArray();

		/// <summary>This object and the children below it that are active themselves.</summary>
		internal IEnumerable<GameObject> Live() {
			return new[] { this }.Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.Live())).ToArray();
		}

		internal void Wake() {
			foreach (MonoBehaviour b in behaviours) b.Wake();
		}

		internal void Disable() {
			foreach (MonoBehaviour b in behaviours) {
				b.routines.Clear();
				if (b.awake) b.Send("OnDisable");
			}
		}

		/// <summary>Calls a message by name on the scripts of an active object.</summary>
		internal void Send(string message, params object[] args) {
			if (activeInHierarchy) foreach (MonoBehaviour b in behaviours) b.Send(message, args);
		}

		internal void Remove() {
			if (destroyed) return;
			foreach (Transform c in transform.children.ToArray()) c.gameObject.Remove();
			if (activeInHierarchy) Disable();
			foreach (MonoBehaviour b in behaviours) if (b.awake) b.Send("OnDestroy");
			destroyed = true;
			transform.parent = null;
			Host.objects.Remove(this);
		}

		internal GameObject Copy() {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			// Copies each component's fields member by member, so a reference to the original's
			// children still points at the original; Unity redirects such references to the copied
			// hierarchy.
			foreach (Component c in components) if (!(c is Transform)) copy.components.Add(c.Clone(copy));
			foreach (Transform c in transform.children) c.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Clone(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal class Routine {
			public IEnumerator body;
			public string invoke, name;
			public double wake;
			public int frame;
		}
		internal List<Routine> routines = new List<Routine>();
		internal bool awake, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal override Component Clone(GameObject owner) {
			MonoBehaviour b = (MonoBehaviour)base.Clone(owner);
			b.routines = new List<Routine>();
			b.awake = b.started = false;
			return b;
		}

		internal void Wake() {
			if (!awake) {
				awake = true;
				Send("Awake");
			}
			Send("OnEnable");
		}

		/// <summary>Calls a method by name, private ones too; an IEnumerator result runs as a coroutine under that name.</summary>
		internal void Send(string message, params object[] args) {
			Type type = GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m)) {
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m == null || m.GetParameters().Length != args.Length) return;
			try {
				if (m.Invoke(this, args) is IEnumerator routine) Run(new Routine { body = routine, name = message });
			} catch (TargetInvocationException e) {
				Console.WriteLine("Exception: " + e.InnerException);
			}
		}

		/// <summary>
		/// Returns nothing here, whereas Unity returns a Coroutine that can be yielded or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Run(new Routine { body = routine });
		}

		public void StartCoroutine(string methodName) {
			Send(methodName);
		}

		public void StopCoroutine(string methodName) {
			routines.RemoveAll(r => r.name == methodName);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Run(new Routine { body = Repeat(methodName, time, repeatRate), invoke = methodName });
		}

		public void CancelInvoke(string methodName) {
			routines.RemoveAll(r => r.invoke == methodName);
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			while (true) {
				Send(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		/// <summary>Runs the routine to its next yield: WaitForSeconds counts game time, anything else waits a frame.</summary>
		void Run(Routine r) {
			routines.Remove(r);
			try {
				if (!r.body.MoveNext()) return;
			} catch (Exception e) {
				Console.WriteLine("Exception: " + e);
				return;
			}
			// Yielding an IEnumerator waits one frame here, whereas Unity runs it as a nested
			// coroutine and waits for its end.
			r.wake = Host.now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			r.frame = Host.frame;
			if (gameObject.activeInHierarchy) routines.Add(r);
		}

		internal void Resume() {
			foreach (Routine r in routines.ToArray()) {
				if (routines.Contains(r) && r.frame < Host.frame && r.wake <= Host.now + 1e-6) Run(r);
			}
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
		}

		public Transform root => parent == null ? this : parent.root;
		public Vector3 up => rotation * new Vector3(0, 1, 0);
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		/// <summary>
		/// Only direct children match, and only by whole name; Unity also takes a path.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		/// <summary>The sum of the forces added; moving the body is the host's part.</summary>
		public Vector3 force;

		public void AddForce(Vector3 f) {
			// Forces only add up here and never change velocity; Unity applies them in its physics
			// step.
			force = force + f;
		}
	}

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;

		public void Play() {
			// isPlaying stays true once set here, whereas in Unity it turns false when the clip
			// ends.
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component {
		public int particleCount;
		public bool isPlaying;

		public void Emit(int count) {
			// The count only grows here; in Unity, particles die at the end of their lifetime.
			particleCount += count;
		}

		public void Play() {
			isPlaying = true;
		}
	}

	public class Animator : Component {
		public string state;

		public void Play(string stateName) {
			state = stateName;
		}
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public Bounds bounds => new Bounds(transform.position, size);
	}

	public struct Bounds {
		public Vector3 min, max;

		public Bounds(Vector3 center, Vector3 size) {
			min = center - size * 0.5f;
			max = center + size * 0.5f;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Turns the forward axis toward the direction, with the world's up kept up.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion(0, (float)Math.Sin(yaw), 0, (float)Math.Cos(yaw)) * new Quaternion((float)Math.Sin(pitch), 0, 0, (float)Math.Cos(pitch));
		}

		internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
		/// <summary>
		/// The maximum is never returned here, whereas Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		public static float time => (float)Host.now;
	}

	public static class Input {
		internal static string key;

		public static bool GetKeyDown(string name) => key == name;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 here, whereas Unity gives the real screen width.
		/// </summary>
		public static int width => 800;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine("Debug.Log: " + message);
		}
	}

	public static class Application {
		internal static string next;

		public static string loadedLevelName { get; private set; } = "";
		public static bool isEditor => false;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			next = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}

		internal static void Load() {
			string name = next;
			next = null;
			foreach (GameObject o in Host.objects.ToArray()) if (o.transform.parent == null && !o.kept) o.Remove();
			loadedLevelName = name;
			bool known = Host.scenes.TryGetValue(name, out Action build);
			// An unknown name empties the scene here, whereas Unity logs an error and loads
			// nothing.
			Console.WriteLine("LoadLevel: " + name + (known ? "" : " (no such scene here: empty)"));
			build?.Invoke();
		}
	}

	public static class Resources {
		/// <summary>A blank placeholder: the art is not here.</summary>
		public static Object Load(string path) {
			// Never null here, whereas Unity gives null when no asset is found at the path.
			GameObject blank = new GameObject(path);
			blank.SetActive(false);
			return blank;
		}
	}

	/// <summary>Kept in a file whose path the host sets.</summary>
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static string path {
			get => file;
			set {
				file = value;
				values = File.Exists(value) ? File.ReadAllLines(value).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void Save() {
			// Only Save writes the file here, whereas Unity also saves prefs when the application
			// quits.
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Social {
		public static void ShowLeaderboardUI() {
			Console.WriteLine("Social: leaderboard shown");
		}
	}

	/// <summary>The host's part of the engine: the scenes by name, and one frame at a time.</summary>
	public static class Host {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static double now;
		internal static int frame;

		/// <summary>Start, Update, coroutines and LateUpdate on the active scripts, then a pending LoadLevel.</summary>
		public static void Frame(float seconds, string key = null) {
			now += seconds;
			frame++;
			Input.key = key;
			MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in live) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in live) if (b.gameObject.activeInHierarchy) b.Send("Update");
			foreach (MonoBehaviour b in live) if (b.gameObject.activeInHierarchy) b.Resume();
			foreach (MonoBehaviour b in live) if (b.gameObject.activeInHierarchy) b.Send("LateUpdate");
			Input.key = null;
			if (Application.next != null) Application.Load();
		}
	}
}

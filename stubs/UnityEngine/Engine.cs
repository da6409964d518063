// Stand-in for the Unity 4 engine (not rebuilt): the part that runs the game. The player and the
// tests drive it here: its settings, Step for one frame, taps, pause and resume, the level roots.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = ".";
		public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string levelsPath = Path.Combine(AppContext.BaseDirectory, "Levels");
		/// <summary>
		/// Static fields of Java classes for AndroidJavaClass, e.g. "android.os.Build.MANUFACTURER".
		/// </summary>
		public static readonly Dictionary<string, object> java = new Dictionary<string, object>();
		public static readonly List<GameObject> roots = new List<GameObject>();
		/// <summary>
		/// The GUI drawn in the last frame, and the input queued for the next ones.
		/// </summary>
		public static readonly List<string> drawn = new List<string>();
		public static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		public static readonly List<string> pressed = new List<string>();

		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string nextLevel;
		internal static bool mouseDown;
		internal static int frame, fields, building;

		internal class Routine
		{
			public IEnumerator body;
			public int frame;
			public float until;
		}

		public static void Reset()
		{
			roots.Clear();
			destroyQueue.Clear();
			drawn.Clear();
			typed.Clear();
			pressed.Clear();
			nextLevel = null;
			Time.time = 0;
		}

		/// <summary>
		/// One frame: Start where due, Update, coroutines, OnGUI, then the destroys and the level
		/// load asked for during the frame.
		/// </summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> all = Live();
			foreach (MonoBehaviour b in all) {
				if (b.live && !b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			// Unity also calls FixedUpdate and LateUpdate every frame; this stub sends neither, so
			// methods with those names in the game's scripts never run here.
			foreach (MonoBehaviour b in all) {
				if (b.live && b.started) {
					Send(b, "Update");
				}
			}
			foreach (MonoBehaviour b in all) {
				foreach (Routine r in b.routines.ToArray()) {
					// Only WaitForSeconds is timed here; any other yielded value resumes on the
					// next frame. Unity instead waits for a yielded nested coroutine to finish,
					// and resumes after WaitForEndOfFrame later in the same frame.
					if (b.gameObject.activeInHierarchy && b.routines.Contains(r) && (r.body.Current is WaitForSeconds ? Time.time >= r.until : frame > r.frame)) {
						Advance(b, r);
					}
				}
			}
			drawn.Clear();
			fields = 0;
			foreach (MonoBehaviour b in Live()) {
				if (b.live) {
					Send(b, "OnGUI");
				}
			}
			mouseDown = false;
			while (destroyQueue.Count > 0) {
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue) {
					Kill(o);
				}
			}
			if (nextLevel != null) {
				string level = nextLevel;
				nextLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>
		/// A tap on the screen in the next frame; on an object, also OnMouseUpAsButton and OnClick.
		/// </summary>
		public static void Tap(GameObject target = null)
		{
			mouseDown = true;
			if (target != null && target.activeInHierarchy) {
				target.SendMessage("OnMouseUpAsButton");
				target.SendMessage("OnClick");
			}
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Live()) {
				if (b.live) {
					Send(b, "OnApplicationPause", paused);
				}
			}
		}

		/// <summary>
		/// Destroys the roots not kept by DontDestroyOnLoad, loads Levels/NAME.json and sends
		/// OnLevelWasLoaded.
		/// </summary>
		public static void LoadLevel(string name)
		{
			string file = Path.Combine(levelsPath, name + ".json");
			if (!File.Exists(file)) {
				Debug.LogError("Level '" + name + "' is not in " + levelsPath);
				return;
			}
			foreach (GameObject g in roots.ToArray()) {
				if (!g.keep) {
					Kill(g);
				}
			}
			Application.loadedLevelName = name;
			foreach (GameObject g in Prefab.Build(File.ReadAllText(file), false)) {
				roots.Add(g);
				Sync(g);
			}
			foreach (MonoBehaviour b in Live()) {
				// Unity passes the loaded level's index to OnLevelWasLoaded; this stub sends it
				// with no argument, so a one-parameter handler is invoked with null in place of
				// the index.
				Send(b, "OnLevelWasLoaded");
			}
		}

		/// <summary>
		/// The first active object by name or path ("DiaryWindow/Next"), "(Clone)" left out.
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			return All().FirstOrDefault(g => g.activeInHierarchy && Named(g.transform, parts, parts.Length - 1));
		}
		static bool Named(Transform t, string[] parts, int i)
		{
			return t != null && t.name.Replace("(Clone)", "") == parts[i] && (i == 0 || Named(t.parent, parts, i - 1));
		}

		/// <summary>
		/// The level, the active objects as a tree with what shows of them, and the GUI drawn.
		/// </summary>
		public static string Look()
		{
			StringBuilder text = new StringBuilder("level " + Application.loadedLevelName + "\n");
			foreach (GameObject g in roots.ToArray()) {
				Describe(g, 0, text);
			}
			foreach (string d in drawn) {
				text.Append("gui ").Append(d).Append('\n');
			}
			return text.ToString();
		}
		static void Describe(GameObject g, int depth, StringBuilder text)
		{
			if (!g.activeInHierarchy) {
				return;
			}
			Transform t = g.transform;
			List<string> state = g.components.Select(c => c.State()).Where(s => s != null).ToList();
			if (!t.localPosition.Equals(Vector3.zero)) state.Add("position " + t.localPosition);
			if (!t.localRotation.Equals(Quaternion.identity)) state.Add("rotation " + t.localEulerAngles);
			if (!t.localScale.Equals(Vector3.one)) state.Add("scale " + t.localScale);
			text.Append(' ', depth * 2).Append(g.name);
			if (state.Count > 0) {
				text.Append(" [").Append(string.Join(", ", state)).Append(']');
			}
			text.Append('\n');
			foreach (Transform c in t.children) {
				Describe(c.gameObject, depth + 1, text);
			}
		}

		static List<GameObject> All()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject g in roots.ToArray()) {
				Collect(g, all);
			}
			return all;
		}
		static void Collect(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform c in g.transform.children) {
				Collect(c.gameObject, all);
			}
		}
		static List<MonoBehaviour> Live()
		{
			return All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>
		/// Brings the scripts of an object tree in line with its state: Awake the first time it is
		/// active, then OnEnable or OnDisable; deactivation stops the coroutines.
		/// </summary>
		internal static void Sync(GameObject g)
		{
			if (building > 0 || g == null) {
				return;
			}
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) {
				if (g.activeInHierarchy && !b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
				bool live = g.activeInHierarchy && b.enabled && !b.destroyed;
				if (live != b.live) {
					b.live = live;
					Send(b, live ? "OnEnable" : "OnDisable");
				}
				if (!g.activeInHierarchy) {
					b.routines.Clear();
				}
			}
			foreach (Transform c in g.transform.children.ToArray()) {
				Sync(c.gameObject);
			}
		}

		static void Kill(Object o)
		{
			if (o.destroyed) {
				return;
			}
			// Unity sends OnDisable and then OnDestroy to a destroyed script; this stub sends at
			// most OnDisable, through Sync, and never OnDestroy.
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g != null) {
				Sync(g);
				if (g.transform.parent != null) {
					g.transform.parent.children.Remove(g.transform);
				} else {
					roots.Remove(g);
				}
				return;
			}
			Component c = (Component)o;
			MonoBehaviour b = o as MonoBehaviour;
			if (b != null) {
				Sync(c.gameObject);
				b.routines.Clear();
			}
			c.gameObject.components.Remove(c);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Send(MonoBehaviour b, string name, object arg = null)
		{
			Type type = b.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				}
				methods[(type, name)] = m;
			}
			if (m == null) {
				return;
			}
			try {
				IEnumerator routine = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) as IEnumerator;
				if (routine != null) {
					b.StartCoroutine(routine);
				}
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}

		internal static void Advance(MonoBehaviour b, Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e);
				more = false;
			}
			if (!more) {
				b.routines.Remove(r);
				return;
			}
			r.frame = frame;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			if (wait != null) {
				r.until = Time.time + wait.seconds;
			}
		}

		/// <summary>
		/// Copies an object tree and the public fields of its components, pointing references
		/// inside the tree at the copies, then runs the copy's lifecycle.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy;
			building++;
			try {
				copy = Copy(original, null, copies);
				copy.name = original.name + "(Clone)";
				copy.transform.localPosition = position;
				copy.transform.localRotation = rotation;
				foreach (KeyValuePair<Object, Object> pair in copies) {
					Behaviour from = pair.Key as Behaviour;
					if (from != null) {
						// Unity's Instantiate also copies private fields marked SerializeField;
						// this copy takes public instance fields only, so such private state
						// starts at its default in the clone.
						foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
							f.SetValue(pair.Value, Remap(f.GetValue(from), copies));
						}
						((Behaviour)pair.Value).enabled = from.enabled;
					}
				}
			} finally {
				building--;
			}
			roots.Add(copy);
			Sync(copy);
			return copy;
		}
		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject g = new GameObject(original.name, parent, false);
			g.active = original.active;
			copies[original] = g;
			copies[original.transform] = g.transform;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localRotation = original.transform.localRotation;
			g.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				copies[c] = g.AddComponent(c.GetType());
			}
			foreach (Transform c in original.transform.children) {
				Copy(c.gameObject, g.transform, copies);
			}
			return g;
		}
		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object o = value as Object;
			Object copy;
			if (o != null && copies.TryGetValue(o, out copy)) {
				return copy;
			}
			Array list = value as Array;
			if (list == null || !typeof(Object).IsAssignableFrom(list.GetType().GetElementType())) {
				return value;
			}
			Array copied = Array.CreateInstance(list.GetType().GetElementType(), list.Length);
			for (int i = 0; i < list.Length; i++) {
				copied.SetValue(Remap(list.GetValue(i), copies), i);
			}
			return copied;
		}
	}
}

// Stands in for the Unity engine's player loop: scene registry and loading, the frame (Start, physics,
// Update, coroutines, animation events, LateUpdate, Destroy, scene change), object lifecycle and messages.
// Engine itself is the host-side API (not part of Unity); Time is Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Every log line goes here.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>The PlayerPrefs file; setting it loads the file (missing = empty).</summary>
		public static string PrefsPath { get { return PlayerPrefs.path; } set { PlayerPrefs.Load(value); } }
		/// <summary>Application.dataPath.</summary>
		public static string DataPath;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Component> pending = new List<Component>();
		internal static double time, realtime;
		internal static float deltaTime = 1 / 60f;
		internal static int frameCount;
		// Awake waits while a scene builder runs; elsewhere it runs at once.
		static bool building;

		internal static Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static Dictionary<string, float> streamTimes = new Dictionary<string, float>();
		internal static int loadedLevel = -1, pendingLevel = -1;

		public static void RegisterScene(int index, string name, Action build)
		{
			sceneNames[index] = name;
			builders[index] = build;
		}

		/// <summary>The scene "streams" that long from launch (Application.GetStreamProgressForLevel).</summary>
		public static void SetStreamTime(string sceneName, float seconds) { streamTimes[sceneName] = seconds; }

		internal static float StreamProgress(int index)
		{
			float t;
			if (!sceneNames.ContainsKey(index)) return 0;
			if (!streamTimes.TryGetValue(sceneNames[index], out t) || t <= 0) return 1;
			return (float)Math.Min(1, realtime / t);
		}

		internal static int SceneIndex(string name)
		{
			foreach (var pair in sceneNames) if (pair.Value == name) return pair.Key;
			return -1;
		}

		/// <summary>Destroys every scene object (prefabs survive), logs the name, builds the scene, then wakes it.</summary>
		public static void LoadScene(int index)
		{
			// Every root object is destroyed on a scene change, unlike Unity, which spares objects
			// marked DontDestroyOnLoad.
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
			objects.Clear();
			components.Clear();
			pending.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			loadedLevel = index;
			Out.WriteLine("Loaded scene: " + sceneNames[index]);
			building = true;
			try { builders[index](); }
			finally { building = false; }
			Flush();
		}

		/// <summary>Runs one frame of 1/60 s times Time.timeScale.</summary>
		public static void Frame()
		{
			Flush();
			Input.NextFrame();
			// deltaTime is a fixed 1/60 s scaled by timeScale, unlike Unity, where it is the
			// measured time of the last frame. Example: with timeScale 0.5, every frame adds 1/120
			// s to time.
			deltaTime = 1 / 60f * Time.timeScale;
			time += deltaTime;
			// realtime grows by 1/60 s each frame whatever timeScale is, unlike Unity's real time,
			// which follows the wall clock.
			realtime += 1 / 60.0;
			frameCount++;
			RunStarts();
			// Physics steps once per frame by deltaTime, unlike Unity, which runs fixed steps at
			// their own interval, so a frame there can get several steps or none.
			Physics.Step(deltaTime);
			RunStarts();
			Broadcast("Update");
			StepCoroutines();
			foreach (Component c in components.ToArray())
				if (c is Animation) ((Animation)c).Tick();
			Broadcast("LateUpdate");
			RunDestroys();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		/// <summary>Marks root and its children as an asset: out of the scene, never woken; Instantiate copies it live.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.asset = true;
				objects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components) { components.Remove(c); pending.Remove(c); }
			}
			return root;
		}

		internal static void Add(IEnumerable<Component> list)
		{
			var added = new List<Component>();
			foreach (Component c in list)
				if (!c.gameObject.asset) { components.Add(c); added.Add(c); }
			if (building) pending.AddRange(added);
			else foreach (Component c in added) Wake(c);
		}

		static void Flush()
		{
			Component[] list = pending.ToArray();
			pending.Clear();
			foreach (Component c in list) Wake(c);
		}

		// Awake (then OnEnable) once, when the object is active and in the scene.
		static void Wake(Component c)
		{
			if (c.awake || c.destroyed || c.gameObject.asset || !c.gameObject.activeRaw) return;
			c.awake = true;
			c.EngineAwake();
			Behaviour b = c as Behaviour;
			if (b != null && b.enabledRaw && !c.destroyed && c.gameObject.activeRaw) b.EngineEnable(true);
		}

		internal static void SetActive(GameObject g, bool value)
		{
			if (g.activeRaw == value) return;
			g.activeRaw = value;
			if (g.asset) return;
			foreach (Component c in g.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (value && !c.awake) { if (building) pending.Add(c); else Wake(c); }
				else if (b != null && b.enabledRaw && c.awake && g.activeRaw == value) b.EngineEnable(value);
			}
			if (!value) foreach (Coroutine co in coroutines) if (co.owner.gameObject == g) co.done = true;
		}

		static void RunStarts()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null || !m.awake || m.started || !m.enabledRaw || m.destroyed || !m.gameObject.activeRaw) continue;
				m.started = true;
				IEnumerator routine = Call(m, "Start") as IEnumerator;
				if (routine != null) StartCoroutine(m, routine, null);
			}
		}

		static void Broadcast(string method)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.started && m.enabledRaw && !m.destroyed && m.gameObject.activeRaw) Call(m, method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var co = new Coroutine { owner = owner, routine = routine, method = method };
			if (!owner.gameObject.activeRaw)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more) { co.done = true; return; }
			co.wait = co.routine.Current;
			co.frame = frameCount;
			WaitForSeconds w = co.wait as WaitForSeconds;
			if (w != null) co.until = time + w.seconds;
		}

		// A yield resumes in a later frame, once its wait is over.
		static bool Ready(Coroutine co)
		{
			if (co.frame >= frameCount) return false;
			if (co.wait is WaitForSeconds) return time + 1e-6 >= co.until;
			if (co.wait is WWW) return ((WWW)co.wait).isDone;
			if (co.wait is Coroutine) return ((Coroutine)co.wait).done;
			return true;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeRaw) co.done = true;
				else if (Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		static void RunDestroys()
		{
			foreach (var item in destroyQueue.ToArray())
			{
				if (item.Value > time + 1e-6) continue;
				destroyQueue.Remove(item);
				DestroyNow(item.Key);
			}
			components.RemoveAll(c => c.destroyed);
		}

		static void DestroyNow(Object o)
		{
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (o.destroyed) return;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component k in g.components.ToArray()) DestroyComponent(k);
				if (g.transform.parentRaw != null) g.transform.parentRaw.children.Remove(g.transform);
				objects.Remove(g);
				g.destroyed = true;
			}
			else if (c != null && !(c is Transform)) DestroyComponent(c);
			else if (c == null) o.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (c.awake && b != null && b.enabledRaw && c.gameObject.activeRaw) b.EngineEnable(false);
			if (c.awake && c is MonoBehaviour) Call(c, "OnDestroy");
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		/// <summary>SendMessage: every script on an active object with that method, at any access level.</summary>
		internal static void Message(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (g.activeRaw && !g.asset && !g.destroyed)
				foreach (Component c in g.components.ToArray())
				{
					MethodInfo m = Method(c.GetType(), name, hasValue ? 1 : 0);
					if (m == null) continue;
					received = true;
					IEnumerator routine = Invoke(c, m, value, hasValue) as IEnumerator;
					if (routine != null) StartCoroutine((MonoBehaviour)c, routine, null);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static object Call(Component c, string name) { return Call(c, name, null, false); }
		internal static object Call(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = Method(c.GetType(), name, hasValue ? 1 : 0);
			return m == null ? null : Invoke(c, m, value, hasValue);
		}

		static object Invoke(Component c, MethodInfo m, object value, bool hasValue)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new object[] { hasValue || !ps[0].ParameterType.IsValueType ? value : Activator.CreateInstance(ps[0].ParameterType) };
			try { return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { LogException(e); return null; }
		}

		// An exception in a script is logged and the frame goes on, as in Unity.
		static void LogException(Exception e)
		{
			// Only the exception type, message and throwing method are logged, unlike Unity, which
			// also logs the stack trace.
			string where = e.TargetSite == null ? "" : " (" + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name + ")";
			Out.WriteLine(e.GetType().Name + ": " + e.Message + where);
		}

		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// A script method declared on the script's class or its bases (not the engine's), preferring the argument count.
		static MethodInfo Method(Type type, string name, int args)
		{
			var key = (type, name, args);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			MethodInfo fallback = null;
			for (Type t = type; found == null && typeof(MonoBehaviour).IsAssignableFrom(t) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.GetParameters().Length > 1) continue;
					if (m.GetParameters().Length == args) { found = m; break; }
					if (fallback == null) fallback = m;
				}
			return methods[key] = found ?? fallback;
		}

		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		/// <summary>A component class by name, from the assemblies loaded beside the engine.</summary>
		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AssemblyLoadContext.GetLoadContext(typeof(Engine).Assembly).Assemblies)
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
			}
			return types[name] = found;
		}
	}

	public static class Time
	{
		static float scale = 1;

		/// <summary>1/60 s times timeScale, fixed for the frame.</summary>
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return (float)Engine.time; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}
}

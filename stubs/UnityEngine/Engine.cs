// Host controls for the UnityEngine stand-in; not Unity API. The tests and the example do the part of
// Unity's scenes and player through this class: register scene builders, load a scene, step frames,
// press keys, and read what a person would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Scene name to the builder that makes its objects.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		/// <summary>Set by a test's own call: the ad stand-ins then have no ad to give.</summary>
		public static bool NoAds;
		public static TextWriter Out = Console.Out;
		/// <summary>What a person would see or hear: scene loads, sounds, URLs, ads, analytics.</summary>
		public static IReadOnlyList<string> Log { get { return log; } }
		/// <summary>The alpha an image's cross fade has reached.</summary>
		public static float Alpha(UI.Image image) { return image.fadeAlpha; }

		const double Eps = 1e-4;
		internal static double now;
		internal static string levelName = "";
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly List<string> log = new List<string>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Object> doomed = new List<Object>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		static string nextLevel;
		static AsyncOperation nextOp;
		static List<GameObject> building;

		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public double resumeAt; public int yieldFrame; public Coroutine waitFor, handle = new Coroutine(); public bool stopped; }
		class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; }

		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Remove(g);
			objects.Clear(); routines.Clear(); timers.Clear(); doomed.Clear(); touching.Clear();
			Scenes.Clear(); log.Clear(); keysDown.Clear(); pressed.Clear();
			PlayerPrefs.DeleteAll();
			now = 0; frame = 0; levelName = ""; nextLevel = null; building = null;
			Platform = RuntimePlatform.LinuxPlayer; NoAds = false;
			Input.mousePosition = new Vector3();
			Screen.width = 720; Screen.height = 1280;
			Advertisements.Advertisement.initialized = false;
			ChartboostSDK.Chartboost.cached.Clear();
			FlurryAgent.instance = new FlurryAgent();
		}

		/// <summary>Loads a scene now: every root object not kept by DontDestroyOnLoad goes, then the
		/// scene's builder runs and its objects get Awake and OnEnable.</summary>
		public static void Load(string name)
		{
			Report("load scene " + name);
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.persistent).ToList()) Remove(g);
			levelName = name;
			building = new List<GameObject>();
			try
			{
				Action builder;
				if (Scenes.TryGetValue(name, out builder)) builder();
			}
			finally
			{
				List<GameObject> made = building;
				building = null;
				foreach (GameObject g in made) if (g.activeInHierarchy) Wake(g);
			}
		}

		public static void Press(KeyCode key) { pressed.Add(key); }

		public static void Run(float seconds, float dt = 0.02f)
		{
			for (double end = now + seconds - Eps; now < end;) Step(dt);
		}

		/// <summary>One frame: time, Start, Update, invokes and coroutines, LateUpdate, triggers,
		/// destroys, then a queued scene load.</summary>
		public static void Step(float dt = 0.02f)
		{
			now += dt;
			frame++;
			Time.deltaTime = dt;
			keysDown.Clear(); keysDown.UnionWith(pressed); pressed.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && b.enabled && Alive(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours()) if (b.started && b.enabled && Alive(b)) Send(b, "Update");
			foreach (Timer t in timers.ToList())
			{
				if (!timers.Contains(t) || !Alive(t.owner) || now + Eps < t.due) continue;
				if (t.rate < 0) timers.Remove(t); else t.due += t.rate;
				Invoke(t.owner, Method(t.owner, t.method, 0, "Invoke"), new object[0]);
			}
			foreach (Routine r in routines.ToList())
				if (!r.stopped && frame > r.yieldFrame && now + Eps >= r.resumeAt && (r.waitFor == null || r.waitFor.done) && Alive(r.owner)) Advance(r);
			routines.RemoveAll(r => r.stopped || r.handle.done);
			foreach (MonoBehaviour b in Behaviours()) if (b.started && b.enabled && Alive(b)) Send(b, "LateUpdate");
			// Trigger checks run once a frame after LateUpdate here. Unity runs them in its fixed
			// steps before Update, so here Update sees a trigger handler's effects only on the
			// next frame.
			Triggers();
			foreach (Object o in doomed.ToList())
			{
				GameObject g = o as GameObject;
				if (g != null) Remove(g);
				else { Component c = (Component)o; c.destroyed = true; c.gameObject.components.Remove(c); Stop(c); }
			}
			doomed.Clear();
			keysDown.Clear();
			// A queued load finishes in the same frame it was asked for, and its operation is
			// marked done at once. In Unity an asynchronous load takes at least one more frame.
			if (nextLevel != null)
			{
				string level = nextLevel;
				AsyncOperation op = nextOp;
				nextLevel = null;
				Load(level);
				op.isDone = true;
			}
		}

		internal static void Report(string line)
		{
			log.Add(line);
			Out.WriteLine("> " + line);
		}

		internal static GameObject[] Live() { return objects.ToArray(); }

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (building != null) building.Add(go);
		}

		internal static void QueueDestroy(Object o) { if (!doomed.Contains(o)) doomed.Add(o); }

		internal static void QueueLoad(string name, AsyncOperation op) { nextLevel = name; nextOp = op; }

		static bool Alive(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed) return;
			g.transform.Adopt(null);
			foreach (GameObject x in g.Subtree().ToList())
			{
				x.destroyed = true;
				objects.Remove(x);
				foreach (Component c in x.components) { c.destroyed = true; Stop(c); }
			}
		}

		/// <summary>Coroutines and invokes stop when their object is deactivated or destroyed.</summary>
		static void Stop(Component c)
		{
			foreach (Routine r in routines) if (r.owner == c) r.stopped = true;
			timers.RemoveAll(t => t.owner == c);
		}

		static void Wake(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
				if (b.enabled && Alive(b)) Send(b, "OnEnable");
			}
		}

		internal static void Activated(GameObject go, bool wasActive)
		{
			if (building != null) return;
			foreach (GameObject g in go.Subtree().ToList())
			{
				if (wasActive) foreach (Component c in g.components) Stop(c);
				else if (g.activeInHierarchy) Wake(g);
			}
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (building != null || b == null || !c.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled) Send(b, "OnEnable");
		}

		internal static void Enabled(Behaviour c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (building == null && b != null && b.awoken && Alive(b)) Send(b, "OnEnable");
		}

		static MethodInfo Find(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>A message is sent only where the behaviour's class has it.</summary>
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), message);
			if (m != null && m.GetParameters().Length == args.Length) Invoke(b, m, args);
		}

		static MethodInfo Method(MonoBehaviour b, string name, int count, string how)
		{
			MethodInfo m = Find(b.GetType(), name);
			// When Invoke or StartCoroutine names a missing method, Unity only logs an error. Here
			// the call throws, and it also throws when the parameter count differs.
			if (m == null)
				throw new MissingMethodException(how + " '" + name + "' failed: " + b.GetType().Name + " has no method " + name);
			if (m.GetParameters().Length != count)
				throw new TargetParameterCountException(how + " '" + name + "' failed: " + b.GetType().Name + "." + name + " takes " + m.GetParameters().Length + " parameter(s), called with " + count);
			return m;
		}

		static Coroutine Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			object result;
			try { result = m.Invoke(b, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			IEnumerator routine = result as IEnumerator;
			return routine == null ? null : StartRoutine(b, routine);
		}

		/// <summary>By name: the argument is converted to the parameter's type; a void method is
		/// simply called.</summary>
		internal static Coroutine CallByName(MonoBehaviour b, string name, object[] args)
		{
			MethodInfo m = Method(b, name, args.Length, "StartCoroutine");
			ParameterInfo[] ps = m.GetParameters();
			object[] converted = args.Select((a, i) => a == null || ps[i].ParameterType.IsInstanceOfType(a) ? a : Convert.ChangeType(a, ps[i].ParameterType)).ToArray();
			return Invoke(b, m, converted);
		}

		internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator e)
		{
			if (!b.gameObject.activeInHierarchy)
			{
				Out.WriteLine("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = b };
			r.stack.Push(e);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Advance(Routine r)
		{
			try
			{
				while (!r.stopped && r.stack.Count > 0)
				{
					IEnumerator top = r.stack.Peek();
					if (!top.MoveNext()) { r.stack.Pop(); continue; }
					object y = top.Current;
					if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
					r.yieldFrame = frame;
					WaitForSeconds wait = y as WaitForSeconds;
					r.resumeAt = wait == null ? now : now + wait.seconds;
					r.waitFor = y as Coroutine;
					return;
				}
				r.handle.done = true;
			}
			catch { r.stopped = true; throw; }
		}

		internal static void AddInvoke(MonoBehaviour b, string name, float time, float rate)
		{
			timers.Add(new Timer { owner = b, method = name, due = now + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour b, string name)
		{
			timers.RemoveAll(t => t.owner == b && t.method == name);
		}

		/// <summary>Boxes that start to overlap send OnTriggerEnter2D to the behaviours of both objects.</summary>
		static void Triggers()
		{
			// Unlike Unity, no Rigidbody2D or trigger flag is needed and rotation is ignored. Any
			// two enabled boxes on different active objects count, and only entering is reported,
			// never OnTriggerStay2D or OnTriggerExit2D.
			List<BoxCollider2D> boxes = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			List<(BoxCollider2D, BoxCollider2D)> entered = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
					overlapping.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			touching = overlapping;
			foreach ((BoxCollider2D a, BoxCollider2D b) in entered)
			{
				foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", b);
				foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", a);
			}
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)
				&& Math.Abs(pa.y - pb.y) * 2 < Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y);
		}
	}
}

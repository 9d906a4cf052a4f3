// Stand-in for the Unity engine (UnityEngine): the host's side of it. Engine runs the frame loop and
// the lifecycle messages as Unity does, and holds the scene builders the host registers; Time and
// Application are read by the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const double EPSILON = 1e-5;
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading;
		internal static string pendingScene;
		internal static double time;
		internal static int frameCount;
		static bool inEndOfFrame;

		public static string SceneName { get; private set; }

		/// <summary>
		/// Registers the method that builds the named scene, for LoadScene and Application.LoadLevel.
		/// </summary>
		public static void RegisterScene(string name, Action builder)
		{
			scenes[name] = builder;
		}

		/// <summary>
		/// Destroys every object, builds the named scene, then runs Awake and OnEnable for all of it.
		/// </summary>
		public static void LoadScene(string name)
		{
			Action builder = scenes[name];
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.transform.parent == null)
					DestroyTree(go);
			}
			coroutines.Clear();
			invokes.Clear();
			loading = true;
			try
			{
				builder();
			}
			finally
			{
				loading = false;
			}
			SceneName = name;
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.activeInHierarchy)
					WakeComponents(go);
			}
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) Input.keys.Add(key); else Input.keys.Remove(key);
		}

		public static void SetMouse(bool button0, float axisX, float axisY)
		{
			Input.button0 = button0;
			Input.axisX = axisX;
			Input.axisY = axisY;
		}

		/// <summary>
		/// Runs one frame of the given length: Start, Update, Invoke, coroutines, end of frame, then
		/// a scene change asked for by Application.LoadLevel.
		/// </summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			// deltaTime is the given length times timeScale, with no upper bound, while Unity caps
			// it at Time.maximumDeltaTime. A 2-second frame at scale 1 adds 2 to time here.
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live && !mb.started && !mb.destroyed)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			// Each frame sends only Start and Update. Unlike Unity, there is no FixedUpdate,
			// LateUpdate or OnGUI call, so such methods never run.
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live && mb.started && !mb.destroyed)
					Call(mb, "Update");
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.cancelled || time + EPSILON < i.due)
					continue;
				if (i.rate < 0) i.cancelled = true; else i.due += i.rate;
				Call(i.owner, i.method);
			}
			invokes.RemoveAll(i => i.cancelled);
			RunCoroutines(false);
			inEndOfFrame = true;
			RunCoroutines(true);
			inEndOfFrame = false;
			behaviours.RemoveAll(mb => mb.destroyed);
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.endOfFrame != endOfFrame || frameCount < c.resumeFrame || time + EPSILON < c.resumeTime)
					continue;
				if (c.waitingOn == null || c.waitingOn.done)
					Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
					c.done = true;
			}
			catch (Exception e)
			{
				LogException(e);
				c.done = true;
			}
			if (c.done)
				return;
			object current = c.routine.Current;
			WaitForSeconds wait = current as WaitForSeconds;
			c.endOfFrame = current is WaitForEndOfFrame;
			c.resumeFrame = frameCount + (c.endOfFrame && !inEndOfFrame ? 0 : 1);
			c.resumeTime = wait != null ? time + wait.seconds : 0;
			c.waitingOn = current as Coroutine;
			if (current is IEnumerator)
				c.waitingOn = StartCoroutine(c.owner, (IEnumerator)current, null);
		}

		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal MethodInfo method;
			internal double due;
			internal float rate;
			internal bool cancelled;
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay, float rate)
		{
			MethodInfo method = FindMethod(owner.GetType(), methodName);
			if (method == null)
				Debug.Log("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
			else
				invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, rate = rate });
		}

		/// <summary>
		/// Finds a parameterless method by name on the type or its base types, private ones included.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			methods[key] = found;
			return found;
		}

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m != null)
				Call(mb, m);
		}

		/// <summary>
		/// Like Unity, an exception in a script is logged and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour mb, MethodInfo m)
		{
			if (mb.destroyed)
				return;
			try
			{
				m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		static void LogException(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.live = true;
				Call(mb, "OnEnable");
			}
		}

		static void WakeComponents(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && go.activeInHierarchy)
					Wake((MonoBehaviour)c);
			}
		}

		internal static void Activate(GameObject go)
		{
			WakeComponents(go);
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeInHierarchy)
					Activate(child.gameObject);
			}
		}

		/// <summary>
		/// OnDisable for the object's live scripts and its children's; their coroutines stop.
		/// </summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
					continue;
				Sleep(mb);
				mb.StopAllCoroutines();
			}
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeSelf)
					Deactivate(child.gameObject);
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (mb.live)
			{
				mb.live = false;
				Call(mb, "OnDisable");
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (loading || !mb.awoken || !mb.gameObject.activeInHierarchy)
				return;
			if (mb.enabled)
				Wake(mb);
			else
				Sleep(mb);
		}

		internal static void DestroyTree(GameObject go)
		{
			if (go.activeInHierarchy)
				Deactivate(go);
			foreach (Transform child in go.transform)
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour)
					Destroyed((MonoBehaviour)c);
				c.destroyed = true;
			}
			go.destroyed = true;
			go.transform.Attach(null);
			GameObject.all.Remove(go);
		}

		internal static void Destroyed(MonoBehaviour mb)
		{
			Sleep(mb);
			if (mb.awoken)
				Call(mb, "OnDestroy");
			mb.StopAllCoroutines();
			mb.destroyed = true;
			invokes.ForEach(i => { if (ReferenceEquals(i.owner, mb)) i.cancelled = true; });
		}
	}

	public sealed class Time
	{
		static float scale = 1f;

		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get { return (float)Engine.time; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public sealed class Application
	{
		/// <summary>
		/// Swaps to the named scene at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}
	}
}

// Stand-in for Unity's scene handling and frame loop (the engine's own part), written from what
// the game's scripts need. The host registers the scene builders and calls Step once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
			public long frame;
		}

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static string levelToLoad;
		static long frame;

		public static string sceneName { get; private set; }
		public static bool quitRequested;

		public static void AddScene(string name, Action build)
		{
			builders[name] = build;
		}

		/// <summary>
		/// Loads the scene at once: every object of the old one goes, told by OnDestroy, and the
		/// builder runs.
		/// </summary>
		public static void LoadScene(string name)
		{
			foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => s.awoken))
			{
				Call(script, "OnDestroy");
			}
			foreach (GameObject go in roots)
			{
				go.MarkDestroyed();
			}
			roots = new List<GameObject>();
			destroyQueue.Clear();
			invokes.Clear();
			routines.Clear();
			Physics.touching.Clear();
			Time.levelStart = Time.now;
			sceneName = name;
			builders[name]();
		}

		/// <summary>
		/// Keeps the object out of the scene, to be copied in by Instantiate.
		/// </summary>
		public static GameObject KeepAsPrefab(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		public static GameObject[] GetRootGameObjects()
		{
			return roots.ToArray();
		}

		/// <summary>
		/// One frame of 1/50 s of real time. A level asked for since the last frame, by a script or
		/// by the host's input, is loaded before this one begins.
		/// </summary>
		public static void Step()
		{
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				LoadScene(level);
			}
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
			if (Time.timeScale > 0)
			{
				SendAll("FixedUpdate");
				Physics.Step();
			}
			SendAll("Update");

			List<Invocation> due = invokes.FindAll(i => i.due <= Time.now + 1e-6);
			invokes.RemoveAll(due.Contains);
			foreach (Invocation invocation in due.Where(i => !i.owner.gameObject.destroyed))
			{
				Call(invocation.owner, invocation.method);
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
				}
				else if (routine.frame != frame && routine.due <= Time.now + 1e-6)
				{
					Advance(routine);
				}
			}

			foreach (Object obj in destroyQueue.ToArray())
			{
				if (obj is GameObject go)
				{
					if (go.transform.parent == null)
					{
						roots.Remove(go);
					}
					else
					{
						go.transform.parent.children.Remove(go.transform);
					}
					go.MarkDestroyed();
				}
				else if (obj is Component component)
				{
					component.gameObject.components.Remove(component);
				}
			}
			destroyQueue.Clear();
			Input.Clear();
			frame++;
			Time.now += 0.02 * Time.timeScale;
			Time.realNow += 0.02;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.due = Time.now + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
		}

		/// <summary>
		/// Every object of the loaded scene, active or not, parents before their children.
		/// </summary>
		internal static IEnumerable<GameObject> Objects()
		{
			Stack<Transform> open = new Stack<Transform>(roots.Select(go => go.transform).Reverse());
			while (open.Count > 0)
			{
				Transform t = open.Pop();
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--)
				{
					open.Push(t.children[i]);
				}
			}
		}

		internal static List<T> Active<T>()
		{
			return Objects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToList();
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => s.started))
			{
				Send(script, message);
			}
		}

		/// <summary>
		/// Sends a message to the started, enabled scripts of an active object, as Unity does.
		/// </summary>
		internal static void Send(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray().Where(s => s.started))
			{
				Send(script, message, argument);
			}
		}

		static void Send(MonoBehaviour script, string message, params object[] arguments)
		{
			if (script.enabled && script.gameObject.activeInHierarchy)
			{
				Call(script, message, arguments);
			}
		}

		static void Call(MonoBehaviour script, string name, params object[] arguments)
		{
			(Type, string) key = (script.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : arguments);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Console.WriteLine(e.InnerException);
			}
		}
	}
}

// Stand-in for the Unity engine (4.x API): the frame loop that the host drives (Engine, not Unity
// API), Time, Input, Screen, Application, Debug and the immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: plays frames, takes input, clears the scene.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> running = new List<Coroutine>();
		static readonly List<Action> inputs = new List<Action>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static double now;
		internal static int frame;
		internal static string pendingLevel;

		/// <summary>Where the game's console lines go.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>How many exceptions the game's scripts have thrown.</summary>
		public static int Exceptions;
		public static bool QuitRequested;
		/// <summary>Builds the named scene; called at the end of the frame that asked for it.</summary>
		public static Action<string> LevelLoader;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
		}

		internal static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject go in Tree(root)) yield return go;
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject d in Tree(child.gameObject)) yield return d;
		}

		public static void Print(string line) { Out.WriteLine(line); }

		internal static void Report(Exception e)
		{
			Exceptions++;
			Print(e.GetType().FullName + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		/// <summary>Drops the whole scene at once, as loading another scene does.</summary>
		public static void Clear()
		{
			foreach (GameObject go in AllObjects()) go.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			roots.Clear(); components.Clear(); destroyQueue.Clear(); invokes.Clear();
			running.Clear(); inputs.Clear(); contacts.Clear();
			pendingLevel = null;
		}

		/// <summary>A new game: an empty scene at time zero.</summary>
		public static void Reset()
		{
			Clear();
			now = 0; frame = 0; Exceptions = 0; QuitRequested = false;
		}

		/// <summary>Loads a scene built under an inactive root: its objects wake, and what their Awake destroyed goes.</summary>
		public static void Activate(GameObject root)
		{
			foreach (Component c in root.GetComponentsInChildren<Component>(true)) if (c is MonoBehaviour) Cloning.FillDefaults(c);
			root.SetActive(true);
			FlushDestroys();
		}

		static void FlushDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue)
				{
					if (o.destroyed) continue;
					if (o is GameObject) DestroyTree((GameObject)o);
					else if (!(o is Component)) o.destroyed = true;
					else if (!(o is Transform)) DestroyComponent((Component)o);
				}
			}
			components.RemoveAll(c => c.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		static void DestroyTree(GameObject go)
		{
			if (go.activeInHierarchy) go.ActiveChanged(false);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			else roots.Remove(go);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines(); }
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		static void DestroyComponent(Component c)
		{
			if (c is Behaviour && ((Behaviour)c).isActiveAndEnabled) c.Deactivate();
			if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		// Host input: each is seen in the next frame only.
		public static void PressKey(KeyCode key) { Input.next.Add(key); }
		public static void TouchScreen() { Input.nextTouch = true; }
		public static void PressGui(string label) { GUI.next = label; }
		/// <summary>A tap on the object's collider: OnMouseDown in the next frame.</summary>
		public static void Tap(GameObject go) { inputs.Add(() => SendAll(go, "OnMouseDown")); }
		/// <summary>An input event (a canvas button's onClick) handled in the next frame.</summary>
		public static void Queue(Action action) { inputs.Add(action); }

		/// <summary>One frame of dt seconds.</summary>
		public static void Step(float dt)
		{
			frame++;
			now += dt;
			Time.deltaTime = dt;
			Input.down = Input.next; Input.next = new HashSet<KeyCode>();
			Input.touch = Input.nextTouch; Input.nextTouch = false;
			RunStarts();
			Broadcast("FixedUpdate");
			Simulate(dt);
			Action[] queued = inputs.ToArray();
			inputs.Clear();
			foreach (Action a in queued) a();
			Broadcast("Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (Component c in components.ToArray())
				if (c is Behaviour && ((Behaviour)c).isActiveAndEnabled) c.Advance(dt);
			Broadcast("LateUpdate");
			GUI.clicked = GUI.next; GUI.next = null;
			Broadcast("OnGUI");
			GUI.clicked = null;
			RunCoroutines(true);
			FlushDestroys();
			Input.down.Clear(); Input.touch = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				if (LevelLoader != null) LevelLoader(level);
			}
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Component c in components.ToArray())
				{
					var mb = c as MonoBehaviour;
					if (mb == null || mb.started || !mb.isActiveAndEnabled) continue;
					mb.started = any = true;
					Messages.Send(mb, "Start");
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (Component c in components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb != null && mb.started && mb.isActiveAndEnabled) Messages.Send(mb, message);
			}
		}

		static void SendAll(GameObject go, string message, object arg = null)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).isActiveAndEnabled) Messages.Send((MonoBehaviour)c, message, arg);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (now < i.at || !invokes.Contains(i)) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Messages.Send(i.owner, i.method);
			}
		}

		internal static void Resume(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (c.done) return;
			if (!more || c.owner.destroyed)
			{
				c.done = true;
				c.owner.coroutines.Remove(c);
				return;
			}
			object y = c.routine.Current;
			c.frame = frame;
			c.endOfFrame = y is WaitForEndOfFrame;
			c.resumeAt = y is WaitForSeconds ? now + ((WaitForSeconds)y).seconds - 1e-6 : 0;
			if (!running.Contains(c)) running.Add(c);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.done) { running.Remove(c); continue; }
				if (c.endOfFrame != endOfFrame || (!endOfFrame && (c.frame == frame || now < c.resumeAt))) continue;
				Resume(c);
				if (c.done) running.Remove(c);
			}
		}

		/// <summary>Physics: agents move, then overlapping colliders get trigger and collision messages.</summary>
		static void Simulate(float dt)
		{
			var colliders = new List<Collider>();
			foreach (Component c in components.ToArray())
			{
				if (c is NavMeshAgent && ((NavMeshAgent)c).isActiveAndEnabled) ((NavMeshAgent)c).Move(dt);
				if (c is Collider && ((Collider)c).enabled && c.gameObject.activeInHierarchy) colliders.Add((Collider)c);
			}
			var current = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.Overlaps(b)) continue;
					bool was = contacts.Contains((a, b));
					current.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						string message = was ? "OnTriggerStay" : "OnTriggerEnter";
						SendAll(a.gameObject, message, b);
						SendAll(b.gameObject, message, a);
					}
					else if (!was && (a.rigidbody || b.rigidbody))
					{
						SendAll(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						SendAll(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach (var pair in contacts)
				if (!current.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger) && !pair.Item1.destroyed && !pair.Item2.destroyed)
				{
					SendAll(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
					SendAll(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
				}
			contacts = current;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, A, B, C, D, H, K, L, N, O, S, X, Space, Escape, LeftArrow, RightArrow }

	/// <summary>The host's touch lasts one frame, so it is always in the phase it began.</summary>
	public enum TouchPhase { Began }

	public struct Touch { public TouchPhase phase; }

	public class Input
	{
		internal static HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static bool nextTouch, touch;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static Touch[] touches { get { return new Touch[touch ? 1 : 0]; } }
	}

	public class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout;
		static bool cursorShown = true, cursorLocked;

		/// <summary>The host's cursor: a change is printed.</summary>
		public static bool showCursor { get { return cursorShown; } set { cursorShown = value; Engine.Print("Screen.showCursor = " + value); } }
		public static bool lockCursor { get { return cursorLocked; } set { cursorLocked = value; Engine.Print("Screen.lockCursor = " + value); } }
	}

	public class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Application
	{
		/// <summary>Set by the host: &lt;root&gt;/Android/data/&lt;app&gt;/files, as on a phone.</summary>
		public static string persistentDataPath { get; set; }
		public static string loadedLevelName { get; set; }

		/// <summary>The host builds the named scene at the end of this frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.Print("Application.LoadLevel(" + name + ")");
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.Print("Application.Quit()");
			Engine.QuitRequested = true;
		}

		public static void OpenURL(string url) { Engine.Print("Application.OpenURL(" + url + ")"); }

		/// <summary>Writes a blank PNG of the screen's size at once; a relative name goes under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public class GUIStyle { }

	/// <summary>Immediate-mode GUI: nothing is drawn; a button the host pressed returns true in that frame's OnGUI.</summary>
	public class GUI
	{
		internal static string next, clicked;

		public static bool Button(Rect position, string text) { return text == clicked; }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DragWindow() { }
	}
}

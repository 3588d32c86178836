/*
 * Sets up a fresh engine run (output, level loader, optional random seed, a data folder laid out
 * as on a phone), loads a scene built by Scenes.Build, and then turns text commands into engine
 * input and printed reports. Every input command runs one 0.02 s frame so its effect is visible to
 * the next command. The Engine statics and the QCARAbstractBehaviour.Seen and Covered collections
 * are shared state: the constructor and each Load clear them before a scene is activated. Run
 * stops stepping as soon as the engine reports a quit.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine: loads a scene built in code and plays frames on commands.
/// Main and the tests share it.
/// </summary>
public class Player
{
	/// <summary>
	/// Fixed time step per frame in seconds: Run(1) steps 50 frames.
	/// </summary>
	public const float Frame = 0.02f;
	readonly TextWriter output;

	public Player(string scene = "Main", int? seed = null, string dataRoot = null, TextWriter output = null)
	{
		this.output = output ?? Console.Out;
		Engine.Reset();
		Engine.Out = this.output;
		// Handing Load to the engine as its level loader lets scene changes requested during play
		// go through the same clearing as the first load.
		Engine.LevelLoader = Load;
		// Without a seed, Random keeps whatever seed it already has, so runs are only repeatable
		// when one is given.
		if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
		// A null dataRoot gets a new temp folder whose name ends in the first 8 hex digits of a
		// new Guid, so separate runs never share saved files.
		dataRoot = dataRoot ?? Path.Combine(Path.GetTempPath(), "ar-game-" + Guid.NewGuid().ToString("N").Substring(0, 8));
		// As on a phone: the app's files folder and the gallery's camera folder exist.
		Application.persistentDataPath = Path.Combine(dataRoot, "Android", "data", "com.argame.animals", "files");
		// CreateDirectory also makes every missing parent and does nothing if the folder already
		// exists, so a reused dataRoot is fine.
		Directory.CreateDirectory(Application.persistentDataPath);
		Directory.CreateDirectory(Path.Combine(dataRoot, "DCIM", "Camera"));
		this.output.WriteLine("persistentDataPath " + Application.persistentDataPath);
		// The scene loads last, after both folders exist and the path is printed.
		Load(scene);
	}

	public bool Quit { get { return Engine.QuitRequested; } }

	public void Load(string scene)
	{
		// Clearing the tracked and covered names stops a marker or button from the previous scene
		// staying seen or pressed in the new one.
		Engine.Clear();
		QCARAbstractBehaviour.Seen.Clear();
		QCARAbstractBehaviour.Covered.Clear();
		Application.loadedLevelName = scene;
		output.WriteLine("scene " + scene);
		Engine.Activate(Scenes.Build(scene));
	}

	public void Run(float seconds)
	{
		// The frame count is Math.Round(seconds / 0.02), which rounds halves to even: 0.05 gives
		// 2.5 and runs 2 frames, 0.03 gives 1.5 and also runs 2, and anything under 0.01 runs
		// none.
		for (int i = 0; i < Math.Round(seconds / Frame) && !Quit; i++) Engine.Step(Frame);
	}

	/// <summary>Carries out one command line; false once the game has quit.</summary>
	public bool Execute(string line)
	{
		// Only parse failures are caught and reported: a bad number after run, or a key name that
		// is not a KeyCode member; any other exception goes to the caller.
		try { Command(line); }
		catch (Exception e) when (e is FormatException || e is ArgumentException) { output.WriteLine("bad command: " + line); }
		return !Quit;
	}

	void Command(string line)
	{
		// Text after '#' is a comment, so blank and comment-only lines do nothing.
		line = line.Split('#')[0].Trim();
		if (line.Length == 0) return;
		string[] words = line.Split(' ');
		// rest is everything after the first word, so names with spaces stay whole: "click Bird 1"
		// gives rest "Bird 1".
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "run": Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "found":
			case "lost":
				// Without a name, found and lost use the first TrackableBehaviour's TrackableName,
				// or "" when the scene has none.
				string name = rest.Length > 0 ? rest : Trackable();
				if (words[0] == "found") QCARAbstractBehaviour.Seen.Add(name); else QCARAbstractBehaviour.Seen.Remove(name);
				Run(Frame);
				break;
			// Enum.Parse is case-sensitive here, so the key must match a KeyCode member exactly.
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); Run(Frame); break;
			case "touch": Engine.TouchScreen(); Run(Frame); break;
			case "gui": Engine.PressGui(rest); Run(Frame); break;
			case "count": output.WriteLine(GameObject.FindGameObjectsWithTag(rest).Length); break;
			case "send": Send(words); break;
			case "click":
			case "button":
			case "press":
			case "release":
			case "show":
				// If nothing matches the name, the command prints a message and no frame is run.
				GameObject target = GameObject.Find(rest);
				if (target == null) { output.WriteLine(rest + ": nothing found"); break; }
				if (words[0] == "show") Show(target);
				else
				{
					if (words[0] == "click") Tap(target);
					else if (words[0] == "button") Engine.Queue(() => { if (target.activeInHierarchy) target.GetComponent<Button>().onClick.Invoke(); else output.WriteLine(rest + " is hidden"); });
					else if (words[0] == "press") QCARAbstractBehaviour.Covered.Add(target.name);
					else QCARAbstractBehaviour.Covered.Remove(target.name);
					Run(Frame);
				}
				break;
			default: output.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static string Trackable()
	{
		TrackableBehaviour t = UnityEngine.Object.FindObjectOfType<TrackableBehaviour>();
		return t == null ? "" : t.TrackableName;
	}

	void Tap(GameObject target)
	{
		// A missing or disabled collider is reported instead of tapped, and the frame still runs.
		Collider c = target.GetComponent<Collider>();
		if (c == null || !c.enabled) output.WriteLine(target.name + " has no collider to tap");
		else Engine.Tap(target);
	}

	/// <summary>send PATH METHOD [ARG]: the path is the longest start of the words that names an object.</summary>
	void Send(string[] words)
	{
		// The longest path is tried first. For "send A B M x", k=4 looks for "A B M" with method
		// x; k=3 looks for "A B" with method M and argument "x"; k=2 looks for "A" with method B
		// and argument "M x".
		for (int k = words.Length - 1; k >= 2; k--)
		{
			GameObject go = GameObject.Find(string.Join(" ", words, 1, k - 1));
			if (go == null) continue;
			// Any words after the method are joined with single spaces into one string argument;
			// with none, null is sent.
			go.SendMessage(words[k], k + 1 < words.Length ? string.Join(" ", words, k + 1, words.Length - k - 1) : null);
			return;
		}
		output.WriteLine(string.Join(" ", words, 1, words.Length - 1) + ": nothing found");
	}

	void Show(GameObject go)
	{
		Transform t = go.transform;
		output.WriteLine(go.name + " active=" + go.activeInHierarchy + " position=" + t.position + " euler=" + t.eulerAngles + " scale=" + t.localScale);
		// Components of children are filtered out, but inactive ones on the object itself are
		// listed.
		foreach (Component c in go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go))
		{
			string line = "  " + c.GetType().Name;
			if (c is Behaviour) line += " enabled=" + ((Behaviour)c).enabled;
			if (c is Animation) line += " playing=[" + string.Join(", ", ((Animation)c).Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name)) + "]";
			var a = c as AudioSource;
			if (a != null) line += " clip=" + Name(a.clip) + " playing=" + a.isPlaying + " volume=" + a.volume + " loop=" + a.loop + " oneShot=" + Name(a.lastOneShot);
			var r = c as Renderer;
			if (r != null) line += " enabled=" + r.enabled + " color=" + (r.sharedMaterial == null ? "none" : r.sharedMaterial.color.ToString());
			if (c is Collider) line += " enabled=" + ((Collider)c).enabled;
			// Public instance fields are printed only for MonoBehaviours from the same assembly as
			// controllingObjects and outside UnityEngine namespaces, so engine components show
			// only their state flags.
			if (c is MonoBehaviour && c.GetType().Assembly == typeof(controllingObjects).Assembly && !(c.GetType().Namespace ?? "").StartsWith("UnityEngine"))
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType != typeof(Component)))
					line += " " + f.Name + "=" + Value(f.GetValue(c));
			output.WriteLine(line);
		}
	}

	static string Name(UnityEngine.Object o) { return o == null ? "none" : o.name; }

	static string Value(object v)
	{
		// Unity objects print by name ("none" when null); lists print each item the same way in
		// brackets, so a List<float> holding 90 prints "[90]".
		if (v is UnityEngine.Object || v == null) return Name(v as UnityEngine.Object);
		if (v is IList) return "[" + string.Join(", ", ((IList)v).Cast<object>().Select(Value)) + "]";
		return v.ToString();
	}
}

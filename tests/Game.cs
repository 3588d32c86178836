using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game started through the player, with its console and data folder of its own.</summary>
public class Game
{
	public readonly StringWriter Log = new StringWriter();
	public readonly string Data = Path.Combine(Path.GetTempPath(), "ar-game-tests", Path.GetRandomFileName());
	public readonly Player Player;

	public Game(string scene = "Main", int seed = 7)
	{
		Player = new Player(scene, seed, Data, Log);
	}

	public Game Do(params string[] commands)
	{
		foreach (string command in commands) Player.Execute(command);
		return this;
	}

	/// <summary>Plays frames until the condition holds; false if it never did within the time.</summary>
	public bool Until(System.Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds; t += Player.Frame)
		{
			if (condition()) return true;
			Player.Run(Player.Frame);
		}
		return condition();
	}

	public static GameObject Find(string path) { return GameObject.Find(path); }
	public static T Get<T>(string path) { return GameObject.Find(path).GetComponent<T>(); }
	public static T[] All<T>() where T : class { return Object.FindObjectsOfType<T>(); }
	public static bool Playing(string path, string clip) { return Get<Animation>(path).IsPlaying(clip); }
	public string[] Camera { get { return Directory.GetFiles(Path.Combine(Data, "DCIM", "Camera")); } }

	/// <summary>No exception printed on good input.</summary>
	public void Clean() { Assert.True(Engine.Exceptions == 0, Log.ToString()); }
}

using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty engine and plays it through the example's host, as the engine
/// would: scenes from its builders, frames, clicks and contacts.
/// </summary>
public abstract class Play {

	protected Play () {
		Engine.Reset();
	}

	protected static string Do (string command) {
		return Program.Run(command);
	}

	protected static void Run (float seconds) {
		Do("run " + seconds);
	}

	protected static GameObject Obj (string path) {
		return Scenes.Find(path);
	}

	protected static T Get<T> (string path) where T : Component {
		return Scenes.Find(path).GetComponent<T>();
	}

	protected static BGSound Sound () {
		return Get<BGSound>("forSound");
	}

	protected static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	/// <summary>
	/// The race with the player in the given truck (0 to 5), started past its help banner.
	/// </summary>
	protected static void Race (int truck, int symbol = 1) {
		PlayerPrefs.SetInt("truckSelected111", truck);
		PlayerPrefs.SetInt("symbol", symbol);
		Do("load green ground raxcing");
		Do("click PlayAreaMenu HelpMenuClose");
	}
}

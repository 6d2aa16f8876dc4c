using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its state in statics, so every test runs in one collection, one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a throwaway scene and runs the engine stand-in's player loop in fixed steps.
/// </summary>
static class Play
{
	public static readonly PlayerLoop Loop = new PlayerLoop();

	static Play()
	{
		// The game's socket callbacks, the server stand-in's timer and the test runner share the
		// thread pool; on a machine with two cores its few threads are soon all waiting.
		System.Threading.ThreadPool.SetMinThreads(32, 32);
	}

	public static string Repo
	{
		get
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}
	}

	/// <summary>Loads a scene made by build; the objects of the scene before it are gone.</summary>
	public static void Scene(Action build)
	{
		SceneManager.Register("Test", build);
		SceneManager.LoadScene("Test");
	}

	/// <summary>Runs n frames of 1/30 s and returns what they logged.</summary>
	public static string Frames(int n = 1)
	{
		return Loop.Execute("wait " + (n / 30f).ToString(System.Globalization.CultureInfo.InvariantCulture));
	}
}

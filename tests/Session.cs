using System;
using System.IO;
using TankServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The game as the start joins it: the start's scenes, the server stand-in in this process, the
/// player loop in fixed steps. One session serves every test; a test that left the game scene
/// brings it back with Start.
/// </summary>
static class Session
{
	public static GameServer Server;

	/// <summary>Makes sure the game is on its Game scene, from the loading scene when it is not.</summary>
	public static void Start()
	{
		if (Server == null)
		{
			Server = GameServer.Start(0, 0, Path.Combine(Play.Repo, "003_Spine", "StreamingAssets"));
			Environment.SetEnvironmentVariable("GAME_WEB_FORWARD", "127.0.0.1:" + Server.HttpPort);
			Application.dataPath = Path.Combine(Play.Repo, "003_Spine");
			PlayerPrefs.Folder = Path.Combine(Path.GetTempPath(), "tank-prefs-" + Guid.NewGuid().ToString("N"));
			SystemInfo.deviceUniqueIdentifier = "test-device";
			Scenes.Register();
		}
		if (GameManager.Instance == null) Restart();
	}

	/// <summary>Quits the running game, as a new start of the program would find it, and loads it again,
	/// until the start screen shows (or until the given condition holds).</summary>
	public static void Restart(Func<bool> until = null)
	{
		Server.Command("drop");
		Play.Frames(3);
		foreach (string kept in new[] { "NetworkManager", "HttpManager", "AudioManager", "NativeCodeCallback", "TLogger" })
			Object.Destroy(GameObject.Find(kept));
		Play.Frames(1);
		GameNetControl.netSucceed = GameNetControl.loginSucceed = false;
		// The loading scene parses the data files into lists that a new program starts empty.
		HeadData.getHeadDataList().Clear();
		SkinData.getSkinDataList().Clear();
		SignRewardData.GetAllSignRewardsList().Clear();
		CityData.getCityDataList().Clear();
		CityData.getCityDataHash().Clear();
		SceneManager.LoadScene(Scenes.Loading);
		Until(until ?? (() => GameManager.Instance != null && Show("Canvas/PanelStart(Clone)").Length > 0), 600);
	}

	public static string Do(string command) { return Play.Loop.Execute(command); }

	/// <summary>
	/// Runs frames until the server's answers to all sent before (and its pushes) are in: it
	/// answers in order, so a share-info answer, which changes nothing, comes after them.
	/// </summary>
	public static string Sync()
	{
		GameData.ShareUrl = null;
		UINetControl.requestShareInfo();
		return Until(() => GameData.ShareUrl != null);
	}

	/// <summary>What show prints for the path; empty when nothing active is there.</summary>
	public static string Show(string path)
	{
		string shown = Do("show " + path);
		return shown.StartsWith("error") ? "" : shown;
	}

	/// <summary>Runs frames until the condition holds; fails the test after maxFrames.</summary>
	public static string Until(Func<bool> condition, int maxFrames = 300)
	{
		System.Text.StringBuilder log = new System.Text.StringBuilder();
		for (int i = 0; i < maxFrames; i++)
		{
			if (condition()) return log.ToString();
			log.Append(Play.Frames(1));
			System.Threading.Thread.Sleep(2);
		}
		Assert.Fail("timed out; log:\n" + log);
		return null;
	}
}

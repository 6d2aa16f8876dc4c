using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
			Server = GameServer.Start(0, 0, Path.Combine(Play.Repo, "Assets", "StreamingAssets"));
			Environment.SetEnvironmentVariable("GAME_WEB_FORWARD", "127.0.0.1:" + Server.HttpPort);
			Application.dataPath = Path.Combine(Play.Repo, "Assets");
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
		// Every kept object, also one that a test of its own left behind (a second NetworkManager
		// would reconnect and sign the game in again); Find makes a blank one when there is none.
		// The server drops the old links only then: a NetworkManager still running would connect
		// again, and its socket would hand the new game a second copy of every push.
		for (int i = 0; i < 3; i++)
		{
			foreach (string kept in new[] { "NetworkManager", "HttpManager", "AudioManager", "NativeCodeCallback", "TLogger" })
				Object.Destroy(GameObject.Find(kept));
			Play.Frames(1);
		}
		Server.Command("drop");
		Play.Frames(3);
		GameNetControl.netSucceed = GameNetControl.loginSucceed = false;
		GameData.accountType = AppConst.ACCOUNT_TYPE_GUEST;
		Food.serverIdToFood.Clear();
		// The loading scene parses the data files into lists that a new program starts empty.
		HeadData.getHeadDataList().Clear();
		SkinData.getSkinDataList().Clear();
		SignRewardData.GetAllSignRewardsList().Clear();
		CityData.getCityDataList().Clear();
		CityData.getCityDataHash().Clear();
		SceneManager.LoadScene(Scenes.Loading);
		Until(until ?? (() => GameManager.Instance != null && Show("Canvas/PanelStart(Clone)").Length > 0), 600);
		// The game signs in with TG once the start screen is up (GameManager.Start); a round
		// entered before that login's reply would be left by it.
		if (until == null) Sync();
	}

	public static string Do(string command) { return Play.Loop.Execute(command); }

	public static MapManager Map { get { return GameManager.Instance.mapManager; } }

	/// <summary>The player's tank (id 1), null while dead.</summary>
	public static TankData Player { get { return Map.getTankByID(GameData.TANK_ID_PLAYER); } }

	/// <summary>The other tanks on the map.</summary>
	public static List<TankData> Others { get { return Map.getAllTanks().Values.Where(t => t.id != 1).ToList(); } }

	/// <summary>The tank of a server sid, null when there is none.</summary>
	public static TankData Tank(string sid) { return Map.getTankByID(GameData.sidToTankID(sid)); }

	/// <summary>
	/// The start screen with no round running (a new start when it is not, or when fresh), joystick
	/// centred.
	/// </summary>
	public static void ToStartScreen(bool fresh = false)
	{
		Start();
		if (fresh || Show("Canvas/PanelStart(Clone)").Length == 0 || Show("Canvas/PanelFace(Clone)").Length > 0) Restart();
		Do("axis 0 0");
	}

	/// <summary>
	/// From the start screen into a round by the button's name (ButtonStart, ButtonOnline), past
	/// the birth's 1.5 s shield; alone, with the AI tanks moved away from the player first; online,
	/// from a new start (the game keeps the server's chip ids for its whole run).
	/// </summary>
	public static void Round(string button)
	{
		ToStartScreen(button == "ButtonOnline");
		Do("click Canvas/PanelStart(Clone)/ButtonBg/" + button);
		Until(() => Player != null);
		if (GameData.playMode == GameData.playMode_Normal) ClearAround();
		Do("wait 2");
	}

	/// <summary>
	/// Moves the AI tanks within 40 units of the player farther away and takes the shots in flight
	/// off the map, so that none comes at it for a while.
	/// </summary>
	public static void ClearAround()
	{
		Vector3 me = Player.transform.position;
		foreach (TankData t in Others)
			while (Vector3.Distance(t.transform.position, me) < 40)
				t.transform.position = new Vector3(UnityEngine.Random.Range(-70f, 70f), UnityEngine.Random.Range(-70f, 70f), 0);
		foreach (Bullet b in Map.getAllBullets().ToList()) Map.removeBullet(b);
	}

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

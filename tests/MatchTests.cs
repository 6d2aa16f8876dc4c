using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using com.belrario.tank.protobuf;
using UnityEngine;
using Xunit;
using static Session;

// Jobs 4-7, 25 and 26 as the start joins them: the start's scenes, the player loop's commands in
// fixed steps, the server stand-in in this process.
public class MatchTests
{
	const string Start = "Canvas/PanelStart(Clone)", Face = "Canvas/PanelFace(Clone)", Revive = "Canvas/PanelRevive(Clone)", Over = "Canvas/PanelGameOver(Clone)";

	/// <summary>Runs frames until the player's tank has fired that many shots, a second at most between them.</summary>
	static void PlayerShoots(int count)
	{
		HashSet<Bullet> shots = new HashSet<Bullet>();
		Until(() =>
		{
			shots.UnionWith(Map.getAllBullets().Where(b => b.ownerID == 1));
			return shots.Count >= count;
		}, 35 * count);
	}

	static float MovedIn(string seconds)
	{
		Vector3 from = Player.transform.position;
		Do("wait " + seconds);
		return Vector3.Distance(from, Player.transform.position);
	}

	[Fact]
	public void Job4_SoloMatch()
	{
		Round("ButtonStart");
		Assert.Equal(new Rect(-75, -75, 150, 150), Map.mapEdge);
		Assert.Equal(24, Others.Count);
		Dictionary<int, Vector3> aiFrom = Others.ToDictionary(t => t.id, t => t.transform.position);
		int aiKills = Others.Sum(t => t.kill);

		// The joystick moves the player; the speed-up button makes it 1.5 times faster.
		Do("axis 0 1");
		float walk = MovedIn("0.5");
		Do("press Canvas/MobileInput/SpeedUpButton");
		float boost = MovedIn("0.5");
		Assert.True(Player.IsSpeedUp);
		Do("release Canvas/MobileInput/SpeedUpButton");
		Do("wait 0.1");
		Assert.InRange(boost / walk, 1.3f, 1.7f);
		Assert.False(Player.IsSpeedUp);

		// The fire button fires while held; the cool-down shows on it.
		Do("axis 0 0");
		Do("press Canvas/MobileInput/FireButton");
		PlayerShoots(1);
		Assert.Contains("FireCDImage fill=", Show("Canvas/MobileInput/FireButton"));
		Do("release Canvas/MobileInput/FireButton");
		Do("wait 3"); // longer than a cool-down and a bullet's flight
		Assert.Equal(0, Map.getBulletCount(1));

		// Eating raises the weight, on the face panel too.
		Do("axis 1 0.2");
		Until(() => Player != null && Player.Weight > 5, 900);
		Assert.Contains("TextWeight\n    Text \"" + (int)Player.Weight + "t\"", Show(Face).Replace("\r", ""));

		// AI tanks move, eat, fire and die (another takes the dead one's id).
		Assert.Contains(Others, t => Vector3.Distance(aiFrom[t.id], t.transform.position) > 1);
		Assert.Contains(Others, t => t.Weight > 5);
		Until(() => Map.getAllBullets().Any(b => b.ownerID != 1), 900);
		Until(() => Others.Sum(t => t.kill) > aiKills, 3000);
		Assert.Equal(24, Others.Count);

		// The face panel: rank, top 10 by weight, countdown from 5:00 (held still, as at the round's
		// end, for the panel's half-second redraw to catch up).
		GameData.paused = true;
		Do("wait 0.6");
		string face = Show(Face);
		List<RankData> rank = Map.m_rank;
		Assert.Contains("TextRank \"排名：" + (rank.FindIndex(r => r.id == 1) + 1) + "\"", face);
		for (int i = 0; i < 10; i++)
		{
			Assert.Contains("Text_Name_" + (i + 1) + " \"" + rank[i].name + "\"", face);
			Assert.Contains("Text_Score_" + (i + 1) + " \"" + rank[i].score + "\"", face);
		}
		Assert.True(rank[0].score >= rank[9].score);
		Assert.Matches("TextTime \"04:[0-5][0-9]\"", face);
	}

	/// <summary>A shot of the shooter's that starts on the target.</summary>
	static void Shoot(TankData shooter, TankData target)
	{
		Map.createBullet(shooter, target.transform.position, Quaternion.identity);
	}

	/// <summary>Kills the player by an AI's shot and checks the revive panel.</summary>
	static void KilledBy(TankData killer)
	{
		ClearAround();
		Shoot(killer, Player);
		Until(() => Player == null);
		string panel = Show(Revive);
		Assert.Contains("TextDeadDetail \"您被" + killer.name + "击杀\"", panel);
		Assert.Contains("Text \"立即复活（5s）\"", panel);
	}

	/// <summary>The player is back with a new tank's weight, at the centre of a 25-unit cell.</summary>
	static void AssertBack()
	{
		Assert.Equal("", Show(Revive));
		Assert.Equal(5, Player.Weight);
		Vector3 at = Player.transform.position;
		Assert.Equal(0, (at.x + 62.5f) % 25, 3);
		Assert.Equal(0, (at.y + 62.5f) % 25, 3);
	}

	[Fact]
	public void Job5_DeathAndRevive()
	{
		Round("ButtonStart");
		List<TankData> ai = Others;

		// Back by the button, the countdown running.
		KilledBy(ai[0]);
		Do("wait 2");
		Assert.Matches("Text \"立即复活（[23]s）\"", Show(Revive + "/ButtonRevive"));
		Do("click " + Revive + "/ButtonRevive");
		Do("wait 0.5");
		AssertBack();

		// Back by itself after 5 s.
		ClearAround();
		Do("wait 2");
		KilledBy(ai[1]);
		Do("wait 4.5");
		Assert.Null(Player);
		Do("wait 1");
		AssertBack();
	}

	/// <summary>Runs the countdown out (from half a second, as the server's round end sets it to 0) to the game-over panel.</summary>
	static string TimeUp()
	{
		UIManager ui = GameManager.Instance.uiManager;
		ui.getPanel<PanelFace>(ui.PanelFace).m_time = 0.5f;
		Until(() => Show(Over).Length > 0, 300);
		Do("wait 0.5");
		return Show(Over);
	}

	[Fact]
	public void Job6_RoundEnd()
	{
		Round("ButtonStart");
		int best = GameData.myBestWeight;
		GameData.dailyBestWeight = -1;
		string over = TimeUp();
		Assert.True(GameData.paused);
		Assert.Equal("", Show("Canvas/MobileInput"));
		int score = Player == null ? 5 : (int)Player.Weight; // a dead player scores 5
		Assert.Contains("TextScore \"" + score + "\"", over);
		Assert.Contains("TextBestScore \"" + best + "\"", over);
		Assert.Contains("TextKill \"0\"", over);
		Assert.Contains("Seal\n    Text \"" + Map.PlayerRank + "\"", over.Replace("\r", ""));
		Assert.Equal(System.Math.Max(best, score), GameData.myBestWeight);
		// The result went out (1005); the reply holds the day's best, shown on the face panel.
		Until(() => GameData.dailyBestWeight >= score);

		// Restart: a new round from 5:00, the day's best on the face panel.
		Do("click " + Over + "/ButtonRestart");
		Do("wait 1");
		Assert.Equal("", Show(Over));
		Assert.False(GameData.paused);
		Assert.Matches("TextTime \"04:5[89]\"", Show(Face));
		Assert.Contains("TextDailyBest_Name \"" + GameData.dailyBestName + "\"", Show(Face));
		Assert.Contains("TextDailyBest_Score \"" + GameData.dailyBestWeight + "\"", Show(Face));

		// Back: the start screen.
		TimeUp();
		Do("click " + Over + "/ButtonBack");
		Do("wait 0.5");
		Assert.Equal("", Show(Over));
		Assert.Equal("", Show(Face));
		Assert.NotEqual("", Show(Start));

		// Show off: the start screen and the share picker, the rank in the shared text.
		Do("click " + Start + "/ButtonBg/ButtonStart");
		Do("wait 1");
		TimeUp();
		string rank = Map.PlayerRank.ToString();
		Do("click " + Over + "/ButtonShowoff");
		Do("wait 0.5");
		Assert.NotEqual("", Show(Start));
		Assert.Equal("", Show(Face));
		string shared = Do("click Canvas/PanelPlatformSelect(Clone)/CtnPlatformIcons/QQ");
		Assert.Contains("native: QQConnectShareText(", shared);
		Assert.Contains("游戏中获得第" + rank + "名", shared);
	}

	/// <summary>A spot at least 12 units from every other tank and 10 inside the arena's edge.</summary>
	static Vector3 ClearSpot()
	{
		Rect edge = Map.mapEdge;
		for (float x = edge.xMin + 10; x <= edge.xMax - 10; x += 2)
			for (float y = edge.yMin + 10; y <= edge.yMax - 10; y += 2)
			{
				Vector3 at = new Vector3(x, y, 0);
				if (Others.All(t => Vector3.Distance(t.transform.position, at) > 12)) return at;
			}
		throw new InvalidOperationException("no clear spot");
	}

	/// <summary>Puts the player on a spot.</summary>
	static void PutPlayerAt(Vector3 at)
	{
		Player.transform.position = at;
	}

	/// <summary>How near the other tanks come to a chip: minus the distance to the nearest.</summary>
	static float Crowd(string chip)
	{
		return -Others.Min(t => Vector3.Distance(t.transform.position, Food.serverIdToFood[chip].transform.position));
	}

	/// <summary>A side of the tank (a unit step) with room for the player 6 units off, or null.</summary>
	static Vector3? Aside(TankData target)
	{
		Vector3 to = target.transform.position;
		foreach (Vector3 d in new[] { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(0, -1, 0), new Vector3(0, 1, 0) })
			if (Map.mapEdge.Contains(to + d * 9) && Others.All(t => t == target || Vector3.Distance(t.transform.position, to + d * 6) > 8))
				return d;
		return null;
	}

	/// <summary>
	/// Turns the player to face the target (by the joystick, through the server's echo, on a clear
	/// spot), stops it and puts it 6 units aside the target. Returns the joystick towards the target.
	/// </summary>
	static string FaceFromAside(TankData target)
	{
		Vector3 side = Aside(target).Value;
		string toward = "axis " + (-side.x) + " " + (-side.y);
		PutPlayerAt(ClearSpot());
		Do(toward);
		Until(() =>
		{
			double a = Player.transform.localEulerAngles.z * System.Math.PI / 180;
			return System.Math.Cos(a) * -side.x + System.Math.Sin(a) * -side.y > 0.999;
		}, 300);
		Do("axis 0 0");
		Until(() => Player.dirByServer.x == 0 && Player.dirByServer.y == 0, 300);
		PutPlayerAt(target.transform.position + side * 6);
		return toward;
	}

	/// <summary>
	/// Another player on the server stand-in: a bare socket that signs in as a guest, joins the
	/// online round and can report hits, in the game's frames.
	/// </summary>
	sealed class Rival : IDisposable
	{
		readonly TcpClient m_tcp = new TcpClient("127.0.0.1", Server.TcpPort);
		public readonly string Sid;

		public Rival(string device)
		{
			Send(1000, new CloginProto { did = device, pid = "guest_android", openId = "", token = "", figureUrl = "" });
			Sid = ((SloginProto)Read(typeof(SloginProto))).sid;
			new System.Threading.Thread(() => { try { m_tcp.GetStream().CopyTo(Stream.Null); } catch (Exception) { } }) { IsBackground = true }.Start();
			Send(1009, new CTopEnterProto { sid = Sid, stype = 2 });
		}

		public void Send(short cmd, object msg)
		{
			MemoryStream body = new MemoryStream();
			new PBMessageSerializer().Serialize(body, msg);
			int len = (int)body.Length + 2;
			byte[] head = { (byte)(len >> 8), (byte)len, (byte)(cmd >> 8), (byte)cmd };
			m_tcp.GetStream().Write(head, 0, 4);
			m_tcp.GetStream().Write(body.ToArray(), 0, (int)body.Length);
		}

		object Read(Type type)
		{
			BinaryReader r = new BinaryReader(m_tcp.GetStream());
			byte[] head = r.ReadBytes(4);
			byte[] body = r.ReadBytes((head[0] << 8 | head[1]) - 2);
			return new PBMessageSerializer().Deserialize(new MemoryStream(body), null, type);
		}

		public void Dispose() { m_tcp.Close(); }
	}

	[Fact]
	public void Job7_OnlineMatch()
	{
		Round("ButtonOnline");
		// The server's 90x90 arena, its tanks, pieces and small food.
		Assert.Equal(new Rect(-45, -45, 90, 90), Map.mapEdge);
		Until(() => Others.Count == 4);
		Assert.All(Others, t => Assert.True(t.isServerAI));
		Assert.Contains(Others, t => t.name == "路人甲");
		Assert.Contains(Food.serverIdToFood.Keys, id => id.StartsWith("p"));
		Assert.Equal(405, Food.serverIdToFood.Keys.Count(id => id.StartsWith("f")));
		Assert.Matches("TextTime \"04:5[0-9]\"", Show(Face));

		// Moves go through the server: the player moves by its echo.
		Vector3 from = ClearSpot();
		PutPlayerAt(from);
		Do("axis 1 0");
		Until(() => Player.transform.position.x > from.x + 2, 300);
		Do("axis 0 0");
		Until(() => Player.dirByServer.x == 0, 300);
		Assert.True(MovedIn("0.3") < 0.01f);

		// Another player joins and shoots the player dead; revive asks the server for a new tank.
		using (Rival rival = new Rival("rival-device"))
		{
			Until(() => Tank(rival.Sid) != null, 300);
			TankData other = Tank(rival.Sid);
			Assert.False(other.isServerAI);
			Vector3 at = Player.transform.position;
			rival.Send(1024, new CBulletHitProto { sid = rival.Sid, beHitid = GameData.sessionID, bid = rival.Sid + "0", posX = (int)(at.x * 100), posY = (int)(at.y * 100), dead = 1 });
			Until(() => Player == null, 300);
			Assert.Contains("您被" + other.name + "击杀", Show(Revive));
		}
		Do("click " + Revive + "/ButtonRevive");
		Until(() => Player != null, 300);
		Do("wait 2");
		Assert.Equal("", Show(Revive));
		Until(() => Others.Count == 4, 300); // the other player has left

		// Shots at the lightest server tank until it dies: hits lower its weight and drop pieces.
		TankData target = Others.Where(t => Aside(t) != null).OrderBy(t => t.Weight).First();
		string sid = GameData.tankIDToSid(target.id);
		float weight = target.Weight;
		List<string> before = Food.serverIdToFood.Keys.ToList();
		FaceFromAside(target);
		Do("press Canvas/MobileInput/FireButton");
		Until(() => Tank(sid) == null || Tank(sid).Weight < weight, 300);
		Until(() => Tank(sid) == null, 600);
		Do("release Canvas/MobileInput/FireButton");
		List<string> dropped = Food.serverIdToFood.Keys.Where(id => id.StartsWith("p")).Except(before).ToList();
		Assert.NotEmpty(dropped);
		Do("wait 0.6");
		Assert.Matches("TextKill\\s+Text \"[1-9]\"", Show(Face));

		// Pickups: a piece, then small food; the server confirms each and adds new food.
		foreach (string chip in new[] { dropped.OrderBy(Crowd).First(), Food.serverIdToFood.Keys.Where(id => id.StartsWith("f")).OrderBy(Crowd).First() })
		{
			float w = Player.Weight;
			PutPlayerAt(Food.serverIdToFood[chip].transform.position);
			Do("axis 0.5 0");
			Until(() => !Food.serverIdToFood.ContainsKey(chip), 300);
			Do("axis 0 0");
			Until(() => Player.Weight > w, 300);
			// A piece picked up shows its weight over the player.
			if (chip.StartsWith("p")) Assert.Contains(" \"+", Show("CanvasWorld"));
		}
		Until(() => Food.serverIdToFood.Keys.Count(id => id.StartsWith("f")) == 405, 300);

		// The server's round end: the game-over panel with the round's kills.
		string kills = System.Text.RegularExpressions.Regex.Match(Show(Face), "TextKill\\s+Text \"(\\d+)\"").Groups[1].Value;
		Server.Command("endround");
		Until(() => Show(Over).Length > 0, 300);
		Do("wait 0.5");
		Assert.Contains("TextKill \"" + kills + "\"", Show(Over));
	}

	[Fact]
	public void Job4_AutoFire()
	{
		ToStartScreen();
		Do("click " + Start + "/setting");
		Do("click Canvas/PanelSetting(Clone)/bombToggle");
		Do("click Canvas/PanelSetting(Clone)/CloseBtn");
		try
		{
			Assert.True(GameData.AUTO_FIRE);
			Round("ButtonStart");
			// Nothing pressed: the button fires by itself, again after each cool-down.
			PlayerShoots(3);
		}
		finally
		{
			GameData.AUTO_FIRE = false;
			LocalData.setInt(LocalData.AUTO_FIRE, 0);
		}
	}

	[Fact]
	public void Job25_ListDemo()
	{
		Session.Start();
		UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.Demo);
		Play.Frames(2);
		Transform content = GameObject.Find("TestMain").transform.Find("ScrollView/Viewport/Content");
		List<Transform> rows = Enumerable.Range(0, content.childCount).Select(content.GetChild).Where(r => r.gameObject.activeSelf).ToList();
		Assert.Equal(50, rows.Count);
		UIWarpContent list = content.parent.parent.GetComponent<UIWarpContent>();
		for (int i = 0; i < 50; i++)
		{
			Assert.Matches("^i:" + i + "_N:测试:[1-9][0-9]{0,2}$", rows[i].Find("Text").GetComponent<UnityEngine.UI.Text>().text);
			Assert.Equal(list.getLocalPositionByIndex(i), rows[i].localPosition);
		}
		Assert.Contains("Text \"i:49_N:测试:", Show("TestMain"));
	}

	[Fact]
	public void Job26_SpineTimelines()
	{
		Spine.Skeleton skeleton = new Spine.Skeleton();
		Spine.BoneData setup = new Spine.BoneData("turret") { scaleX = 2, scaleY = 1, shearX = 10, shearY = -5 };
		skeleton.bones.Add(new Spine.Bone(new Spine.BoneData("root")));
		skeleton.bones.Add(new Spine.Bone(setup));
		Spine.Bone bone = skeleton.bones.Items[1];
		// Keys (time, x, y): 1 s (1, 1), 2 s (2, 3), 4 s (0.5, 0).
		float[] keys = { 1, 1, 1, 2, 2, 3, 4, 0.5f, 0 };
		Spine.ScaleTimeline scale = new Spine.ScaleTimeline(3) { boneIndex = 1 };
		Spine.ShearTimeline shear = new Spine.ShearTimeline(3) { boneIndex = 1 };
		keys.CopyTo(scale.frames, 0);
		keys.CopyTo(shear.frames, 0);
		System.Func<Spine.Timeline, float, float, float[]> apply = (timeline, time, alpha) =>
		{
			bone.SetToSetupPose();
			timeline.Apply(skeleton, 0, time, null, alpha);
			return new[] { bone.scaleX, bone.scaleY, bone.shearX, bone.shearY };
		};

		// Before the first key the bone keeps its pose; keys scale the setup scale and add to the setup shear.
		Assert.Equal(new[] { 2f, 1f, 10f, -5f }, apply(scale, 0.5f, 1));
		Assert.Equal(new[] { 2f, 1f, 10f, -5f }, apply(shear, 0.5f, 1));
		Assert.Equal(new[] { 2f, 1f, 10f, -5f }, apply(scale, 1, 1));
		Assert.Equal(new[] { 2f, 1f, 11f, -4f }, apply(shear, 1, 1));
		// A quarter of the way from 1 s to 2 s; halfway from 2 s to 4 s.
		Assert.Equal(new[] { 2.5f, 1.5f, 10f, -5f }, apply(scale, 1.25f, 1));
		Assert.Equal(new[] { 2f, 1f, 11.25f, -3.5f }, apply(shear, 1.25f, 1));
		Assert.Equal(new[] { 2.5f, 1.5f, 10f, -5f }, apply(scale, 3, 1));
		Assert.Equal(new[] { 2f, 1f, 11.25f, -3.5f }, apply(shear, 3, 1));
		// At and after the last key, its values.
		Assert.Equal(new[] { 1f, 0f, 10f, -5f }, apply(scale, 4, 1));
		Assert.Equal(new[] { 2f, 1f, 10.5f, -5f }, apply(shear, 9, 1));
		// Alpha blends from the current pose: 0 keeps it, 0.5 goes halfway.
		Assert.Equal(new[] { 2f, 1f, 10f, -5f }, apply(scale, 9, 0));
		Assert.Equal(new[] { 1.5f, 0.5f, 10f, -5f }, apply(scale, 9, 0.5f));
		Assert.Equal(new[] { 2f, 1f, 10.625f, -4.25f }, apply(shear, 1.25f, 0.5f));
	}
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.belrario.tank.protobuf;
using UnityEngine;
using Xunit;
using static Session;

// The rules the matches rest on. MapManager's, in a solo round held still (as the round's end
// holds it) so that each rule is seen alone; FightNetControl's handlers, in an online round, with
// server messages fed in as the socket hands them over.
public class FightRuleTests
{
	static PanelFace Face { get { return GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace); } }

	/// <summary>A solo round held still, every tank on a spot of its own in the top left, unshielded.</summary>
	static void StillRound()
	{
		Round("ButtonStart");
		GameData.paused = true;
		int i = 0;
		foreach (TankData t in Map.getAllTanks().Values)
		{
			t.transform.position = new Vector3(-70 + i % 5 * 10, 70 - i / 5 * 10, 0);
			t.Invincible = false;
			i++;
		}
	}

	static List<Food> Pieces { get { return Map.getAllPiecesInRange(Map.mapEdge); } }

	/// <summary>What the tank would gain by eating where it stands: small food by the minute's table, the rest by its weight.</summary>
	static float Reach(TankData tank)
	{
		return Map.GetComponentsInChildren<Food>()
			.Where(f => f.gameObject.activeSelf && !f.Moving && Vector3.Distance(f.transform.position, tank.transform.position) <= f.Radius + tank.Radius)
			.Sum(f => f.foodType == GameData.FoodType_Normal ? AppConst.FOOD_WEIGHT_BY_MINUTE[AppConst.MinutePassed] : f.Weight);
	}

	/// <summary>Small food on the map (not eaten, not pooled).</summary>
	static int FoodCount
	{
		get { return Map.GetComponentsInChildren<Food>().Count(f => f.gameObject.activeSelf && f.foodType == GameData.FoodType_Normal); }
	}

	[Fact]
	public void RankingFollowsWeightChanges()
	{
		StillRound();
		TankData me = Player, a = Others[0], b = Others[1];
		foreach (TankData t in Map.getAllTanks().Values) t.Weight = 5;
		a.Weight = 50;
		me.Weight = 45;
		b.Weight = 40;
		Assert.Equal(new[] { a.id, 1, b.id }, Map.m_rank.Take(3).Select(r => r.id));
		Assert.Equal(new[] { 50, 45, 40, 5 }, Map.m_rank.Take(4).Select(r => r.score));
		Assert.Equal(2, Map.PlayerRank);
		// Rising to a tie goes ahead of the equal one; falling goes behind every heavier one.
		b.Weight = 45;
		Assert.Equal(new[] { a.id, b.id, 1 }, Map.m_rank.Take(3).Select(r => r.id));
		a.Weight = 6;
		Assert.Equal(new[] { b.id, 1, a.id }, Map.m_rank.Take(3).Select(r => r.id));
		Assert.Equal(25, Map.m_rank.Count);
		// The face panel catches up within half a second.
		Do("wait 0.6");
		string face = Session.Show("Canvas/PanelFace(Clone)");
		Assert.Contains("TextRank \"排名：2\"", face);
		Assert.Contains("Text_Name_1 \"" + b.name + "\"", face);
		Assert.Contains("Text_Score_3 \"6\"", face);
	}

	[Fact]
	public void TheCameraWidensAsThePlayerGrowsAndHearsToTheWiderEdges()
	{
		Round("ButtonStart");
		Player.Weight = 2000;
		Do("wait 3");
		Camera cam = Camera.main;
		Assert.True(cam.orthographicSize > 12);
		Vector3 side = new Vector3(cam.orthographicSize * Screen.width / Screen.height * 0.9f, 0, 0);
		Assert.True(CameraFollow.instance.IsInScreen(cam.transform.position + side));
		Assert.False(CameraFollow.instance.IsInScreen(cam.transform.position + side * 1.2f));
	}

	[Fact]
	public void FoodIsToppedUpAndHitsDropPieces()
	{
		StillRound();
		Do("wait 0.5");
		Assert.Equal(1125, FoodCount);

		// Eating small food adds the minute's weight; the map tops the food back up.
		Food food = Map.GetComponentsInChildren<Food>().First(f => f.gameObject.activeSelf && f.foodType == GameData.FoodType_Normal);
		Player.transform.position = food.transform.position;
		float reach = Reach(Player);
		Assert.True(reach >= AppConst.FOOD_WEIGHT_BY_MINUTE[AppConst.MinutePassed]);
		Map.checkEatFood(Player);
		Assert.Equal(5 + reach, Player.Weight, 3);
		Do("wait 0.5");
		Assert.Equal(1125, FoodCount);

		// A hit under the weight takes 4 less and drops that share of it as 3 to 5 pieces, 2 to 3
		// radii out (the weight before the hit sets the radius).
		TankData victim = Others[0], killer = Others[1];
		victim.transform.position = Vector3.zero;
		victim.Weight = 80;
		float radius = victim.Radius;
		List<Food> before = Pieces;
		Assert.False(victim.hit(30, killer.id, new Vector3(1, 0, 0)));
		Assert.Equal(54, victim.Weight);
		List<Food> dropped = Pieces.Except(before).ToList();
		Assert.InRange(dropped.Count, 3, 5);
		Assert.Equal(26 * GameData.HURT_PIECE_DROP, dropped.Sum(p => p.Weight), 3);
		Do("wait 0.5");
		Assert.All(dropped, p => Assert.InRange(p.transform.position.magnitude, 2 * radius - 0.01f, 3 * radius + 0.01f));

		// A killing hit drops the death share of all that was left; the killer counts it and a new
		// tank takes the id.
		before = Pieces;
		int kills = killer.kill;
		Assert.True(victim.hit(1000, killer.id, new Vector3(1, 0, 0)));
		Assert.Equal(54 * GameData.DIE_PIECE_DROP, Pieces.Except(before).Sum(p => p.Weight), 3);
		Assert.Equal(kills + 1, killer.kill);
		Assert.Equal(5, Map.getTankByID(victim.id).Weight);
		Assert.True(Map.getTankByID(victim.id).Invincible);

		// A piece eaten adds its weight.
		Do("wait 0.5");
		Food piece = Pieces.Except(before).First();
		Player.transform.position = piece.transform.position;
		float w = Player.Weight + Reach(Player);
		Map.checkEatFood(Player);
		Assert.Equal(w, Player.Weight, 3);
	}

	[Fact]
	public void BulletsTakeAFifthOfTheWeightAndKill()
	{
		StillRound();
		TankData target = Others[0], other = Others[1];
		target.transform.position = Vector3.zero;
		System.Func<Bullet> shoot = () => Map.createBullet(Player, Vector3.zero, Quaternion.identity).GetComponent<Bullet>();

		// A fifth of the target's weight plus half the bullet's (at least 5), 4 less under the weight.
		Player.Weight = 40;
		target.Weight = 100;
		Assert.True(Map.checkHitTank(shoot()));
		Assert.Equal(64, target.Weight);
		Player.Weight = 5;
		target.Weight = 10;
		Assert.True(Map.checkHitTank(shoot()));
		Assert.Equal(7, target.Weight);

		// A shielded tank and the shooter's own are not hit.
		target.Invincible = true;
		Assert.False(Map.checkHitTank(shoot()));
		target.Invincible = false;
		Player.transform.position = new Vector3(0, 30, 0);
		Assert.False(Map.checkHitTank(Map.createBullet(Player, Player.transform.position, Quaternion.identity).GetComponent<Bullet>()));

		// At or over the weight it kills: the player's kill shows, a new tank takes the id.
		target.Weight = 5;
		Assert.True(Map.checkHitTank(shoot()));
		Assert.True(Map.getTankByID(target.id).Invincible);
		Do("wait 0.1");
		Assert.Contains("Text \"1\"", Session.Show("Canvas/PanelFace(Clone)/TextKill"));

		// The shot of a player who has died still hits; no one is credited.
		other.transform.position = new Vector3(20, 0, 0);
		other.Weight = 50;
		Bullet late = Map.createBullet(Player, other.transform.position, Quaternion.identity).GetComponent<Bullet>();
		Player.hit(1000, 0, new Vector3(1, 0, 0));
		Assert.Null(Player);
		Assert.True(Map.checkHitTank(late));
		Assert.Equal(50 - (10 + 5 - 4), other.Weight);
		Assert.Contains("Text \"1\"", Session.Show("Canvas/PanelFace(Clone)/TextKill"));
	}

	[Fact]
	public void CrashesKillOnlyAMuchBiggerTanksPrey()
	{
		StillRound();
		TankData a = Others[0], b = Others[1], c = Others[2];
		a.transform.position = Vector3.zero;
		b.transform.position = new Vector3(1, 0, 0);
		c.transform.position = new Vector3(0, 30, 0);

		// Sizes 4.23 and 3.87 (weights 100 and 70): less than 12% apart, both bounce.
		a.Weight = 100;
		b.Weight = 70;
		Assert.True(Map.checkTankCrash(a));
		Assert.True(a.GetComponent<TankMove>().IsBackBouncing);
		Assert.True(b.GetComponent<TankMove>().IsBackBouncing);
		Assert.Equal(70, b.Weight);

		// A shielded tank is passed through.
		b.transform.position = new Vector3(1, 0, 0);
		b.Invincible = true;
		Assert.False(Map.checkTankCrash(a));
		b.Invincible = false;

		// Weight 50 is size 3.56: the bigger one (4.23 > 3.98) kills it, whichever moves.
		b.Weight = 50;
		int id = b.id, kills = a.kill;
		List<Food> before = Pieces;
		Assert.True(Map.checkTankCrash(b));
		Assert.Equal(kills + 1, a.kill);
		Assert.Equal(100, a.Weight);
		Assert.Equal(5, Map.getTankByID(id).Weight);
		Assert.Equal(50 * GameData.DIE_PIECE_DROP, Pieces.Except(before).Sum(p => p.Weight), 3);
	}

	[Fact]
	public void PlayerIsBornInTheEmptiestCell()
	{
		StillRound();
		// One AI tank in each of the first 24 cells of the 6x6 grid, scanned column by column from
		// the bottom left: the first empty cell is the fifth column's bottom one.
		int i = 0;
		foreach (TankData t in Others)
		{
			t.transform.position = new Vector3((i / 6 + 0.5f) * 25 - 75, (i % 6 + 0.5f) * 25 - 75, 0);
			i++;
		}
		Player.hit(1000, 0, new Vector3(1, 0, 0));
		Do("click Canvas/PanelRevive(Clone)/ButtonRevive");
		Assert.Equal(new Vector3(37.5f, -62.5f, 0), Player.transform.position);

		// Ties go to the first cell scanned.
		foreach (TankData t in Others) t.transform.position = new Vector3(70, 70, 0);
		Player.hit(1000, 0, new Vector3(1, 0, 0));
		Do("click Canvas/PanelRevive(Clone)/ButtonRevive");
		Assert.Equal(new Vector3(-62.5f, -62.5f, 0), Player.transform.position);
	}

	[Fact]
	public void RoundTimerRunsOutOnce()
	{
		Round("ButtonStart");
		string time = Session.Show("Canvas/PanelFace(Clone)/TextTime");
		Assert.Matches("\"04:5[7-8]\"", time);
		Assert.Equal(0, AppConst.MinutePassed);
		Face.m_time = 61.2f;
		Do("wait 0.1");
		Assert.Contains("\"01:01\"", Session.Show("Canvas/PanelFace(Clone)/TextTime"));
		Assert.Equal(3, AppConst.MinutePassed); // the food table's row for the fourth minute

		int ups = 0;
		UnityEngine.Events.UnityAction<Object> count = o => ups++;
		GlobalEventDispatcher.addEventListener(EventNames.TIME_IS_UP, count);
		try
		{
			Face.m_time = 0.5f;
			Do("wait 0.4");
			Assert.Equal(0, ups);
			Assert.False(GameData.paused);
			Do("wait 0.2");
			Assert.Equal(1, ups);
			Assert.True(GameData.paused);
			Assert.Contains("\"00:00\"", Session.Show("Canvas/PanelFace(Clone)/TextTime"));
			Dictionary<int, Vector3> at = Map.getAllTanks().Values.ToDictionary(t => t.id, t => t.transform.position);
			Do("wait 1");
			Assert.Equal(1, ups);
			Assert.All(Map.getAllTanks().Values, t => Assert.Equal(at[t.id], t.transform.position));
		}
		finally
		{
			GlobalEventDispatcher.removeEventListener(EventNames.TIME_IS_UP, count);
		}
	}

	// ---- FightNetControl's handlers ----

	/// <summary>Hands a server message to the game as its socket would, and runs a frame.</summary>
	static void Feed(short code, object msg)
	{
		MemoryStream body = new MemoryStream();
		new PBMessageSerializer().Serialize(body, msg);
		NetworkManager.Instance.AddEvent(code, body.ToArray());
		Play.Frames(1);
	}

	static SBornDataProto Born(string sid, string name, int weight, int x, int y, int isAi)
	{
		return new SBornDataProto { sid = sid, useName = name, weight = weight, skinId = 10001, x = x, y = y, isAi = isAi };
	}

	static ChipDataProto Chip(string id, int x, int y, int weight)
	{
		return new ChipDataProto { chipId = id, x = x, y = y, weight = weight };
	}

	/// <summary>
	/// A place from which the 20 units to the right are more than 10 away from every tank but
	/// the ones named (the server's idle tanks and the player stand at random), so that a tank
	/// or a shot going along them meets none.
	/// </summary>
	static Vector3 ClearLane(params TankData[] except)
	{
		return new[] { -35, -20, -5 }.SelectMany(x => Enumerable.Range(-7, 15).Select(y => new Vector3(x, y * 5, 0)))
			.First(p => Map.getAllTanks().Values.All(t => except.Contains(t) ||
				Vector3.Distance(t.transform.position, new Vector3(Mathf.Clamp(t.transform.position.x, p.x, p.x + 20), p.y, 0)) > 10));
	}

	[Fact]
	public void ServerTanksAreBornMovedSyncedAndRemoved()
	{
		Round("ButtonOnline");
		int tanks = Map.getAllTanks().Count;
		Vector3 lane = ClearLane();
		int x = (int)lane.x * 100, y = (int)lane.y * 100;
		Feed(1011, Born("t-a", "甲", 20, x, y, 0));
		TankData a = Tank("t-a");
		Assert.Equal(lane, a.transform.position);
		Assert.Equal("甲", a.name);
		Assert.Equal(20, a.Weight);
		Assert.Equal(3, a.controlType);
		Assert.True(a.isServerAI); // isAi 0 is the server's own
		// A second birth of the same sid is dropped.
		Feed(1011, Born("t-a", "乙", 99, 0, 0, 1));
		Assert.Same(a, Tank("t-a"));
		Assert.Equal("甲", a.name);
		Assert.Equal(20, a.Weight);
		Assert.Equal(tanks + 1, Map.getAllTanks().Count);

		// Moves: direction and position in hundredths, weight, boost only on 1.
		Feed(1012, new SMoveDataProto { sid = "t-a", x = 100, y = 0, posX = x, posY = y, weight = 22, speedUp = 1 });
		Assert.Equal(new Vector3(1, 0, 0).x, a.dirByServer.x);
		Assert.True(a.serverSpeedUpTag);
		Assert.Equal(22, a.Weight);
		Do("wait 0.5");
		Assert.True(a.transform.position.x > lane.x + 2);
		Feed(1012, new SMoveDataProto { sid = "t-a", x = 0, y = 0, posX = (int)(a.transform.position.x * 100), posY = y, weight = 22, speedUp = 2 });
		Assert.False(a.serverSpeedUpTag);

		// A sync sets the weight and the place the tank then catches up with.
		Feed(1013, new SSynDataProto { sid = "t-a", x = x + 2000, y = y, weight = 30 });
		Assert.Equal(30, a.Weight);
		Until(() => a.transform.position.x > lane.x + 19.5f, 120);

		// Unknown sids change nothing.
		Feed(1012, new SMoveDataProto { sid = "nobody", x = 100, y = 0, posX = 0, posY = 0, weight = 50, speedUp = 1 });
		Feed(1013, new SSynDataProto { sid = "nobody", x = 0, y = 0, weight = 50 });
		Assert.Equal(tanks + 1, Map.getAllTanks().Count);

		// Removal; a repeated one is ignored.
		Feed(1014, new SRemoveDataProto { sid = "t-a" });
		Assert.Null(Tank("t-a"));
		Feed(1014, new SRemoveDataProto { sid = "t-a" });
		Assert.Equal(tanks, Map.getAllTanks().Count);
		Server.Command("endround");
	}

	[Fact]
	public void ServerShotsHitsAndCrashes()
	{
		Round("ButtonOnline");
		Vector3 lane = ClearLane();
		int x = (int)lane.x * 100, y = (int)lane.y * 100;
		Feed(1011, Born("t-b", "乙", 30, x, y, 1));
		Feed(1011, Born("t-c", "丙", 10, x + 1000, y, 1));
		TankData b = Tank("t-b"), c = Tank("t-c");
		Assert.False(b.isServerAI); // another player

		// Another's shot: its tank fires (a little late, as AI tanks do) with the server's bullet id.
		Feed(1023, new SSendBulletProto { sid = "t-b", bid = "b1", posX = x, posY = y, tarX = 100, tarY = 0 });
		Assert.Equal("b1", b.bulletIDbyServer);
		Do("wait 0.4");
		Assert.Equal(1, Map.getBulletCount(b.id));
		// The player's own shot echoed back is not fired again; an unknown sid's is dropped.
		Feed(1023, new SSendBulletProto { sid = GameData.sessionID, bid = "m1", posX = 0, posY = 0, tarX = 100, tarY = 0 });
		Feed(1023, new SSendBulletProto { sid = "nobody", bid = "n1", posX = 0, posY = 0, tarX = 100, tarY = 0 });
		Do("wait 0.4");
		Assert.Equal(0, Map.getBulletCount(1));

		// A hit sets the target's weight and drops the pieces at their places.
		SBulletHitDataProto hit = new SBulletHitDataProto { beHiterSid = "t-c", hiterSid = "t-b", bid = "b1", beHiterWeight = 7, dead = 0 };
		hit.chipData.Add(Chip("h1", x + 1000, y + 200, 2));
		Feed(1024, hit);
		Assert.Equal(7, c.Weight);
		Do("wait 0.5");
		Assert.Equal(lane + new Vector3(10, 2, 0), Food.serverIdToFood["h1"].transform.position);
		Assert.Equal(GameData.FoodType_TankPiece, Food.serverIdToFood["h1"].foodType);
		// A killing one removes it and credits the hitter.
		hit = new SBulletHitDataProto { beHiterSid = "t-c", hiterSid = "t-b", bid = "b2", beHiterWeight = 5, dead = 1 };
		hit.chipData.Add(Chip("h2", x + 1000, y - 100, 3));
		int kills = b.kill;
		Feed(1024, hit);
		Assert.Null(Tank("t-c"));
		Assert.Equal(kills + 1, b.kill);
		Assert.True(Food.serverIdToFood.ContainsKey("h2"));
		// With the hitter or the target gone the whole result is dropped.
		hit = new SBulletHitDataProto { beHiterSid = "t-b", hiterSid = "t-c", bid = "b3", beHiterWeight = 1, dead = 1 };
		hit.chipData.Add(Chip("h3", 0, 0, 3));
		Feed(1024, hit);
		Assert.Equal(30, b.Weight);
		Assert.False(Food.serverIdToFood.ContainsKey("h3"));

		// A crash ruling removes the lighter, credits the other, drops pieces; one naming a tank
		// gone is dropped.
		Feed(1011, Born("t-d", "丁", 8, 1000, 1000, 1));
		SHitDataProto crash = new SHitDataProto { beHiterSid = "t-d", hiterSid = "t-b" };
		crash.chipData.Add(Chip("k1", 1000, 1000, 4));
		Feed(1015, crash);
		Assert.Null(Tank("t-d"));
		Assert.Equal(kills + 2, b.kill);
		Assert.True(Food.serverIdToFood.ContainsKey("k1"));
		crash = new SHitDataProto { beHiterSid = "t-b", hiterSid = "t-d" };
		crash.chipData.Add(Chip("k2", 0, 0, 4));
		Feed(1015, crash);
		Assert.NotNull(Tank("t-b"));
		Assert.False(Food.serverIdToFood.ContainsKey("k2"));

		// A shot whose shooter has left bursts on the tank it meets (well before the end of its
		// reach, 3 s away) all the same, no one reporting it.
		Feed(1011, Born("t-f", "己", 30, 2000, -2000, 1));
		Feed(1011, Born("t-g", "庚", 20, 3000, -2000, 1));
		Do("wait 1.6"); // past the births' shield, at the places born
		TankData f = Tank("t-f"), g = Tank("t-g");
		f.transform.position = ClearLane(f, g);
		g.transform.position = f.transform.position + f.GetComponent<TankMove>().FacingDir * 5;
		Feed(1023, new SSendBulletProto { sid = "t-f", bid = "f1", posX = 2000, posY = -2000, tarX = 100, tarY = 0 });
		int owner = f.id;
		Until(() => Map.getBulletCount(owner) == 1, 30);
		Feed(1014, new SRemoveDataProto { sid = "t-f" });
		Assert.DoesNotContain("Exception", Until(() => Map.getBulletCount(owner) == 0, 40));
		Assert.Equal(20, g.Weight);

		// The player shot dead by another: the revive panel names it.
		Feed(1024, new SBulletHitDataProto { beHiterSid = GameData.sessionID, hiterSid = "t-b", bid = "b4", beHiterWeight = 5, dead = 1 });
		Assert.Null(Player);
		Assert.Contains("您被乙击杀", Session.Show("Canvas/PanelRevive(Clone)/TextDeadDetail"));
		Server.Command("endround");
	}

	[Fact]
	public void ServerFoodPiecesAndTheRound()
	{
		Round("ButtonOnline");
		Feed(1011, Born("t-e", "戊", 10, 0, 2000, 1));
		TankData e = Tank("t-e");

		// Entering: pieces, small food and the time left, in hundredths of a unit and seconds.
		SInitInstanceDataProto enter = new SInitInstanceDataProto { instanceLeftTime = 100 };
		enter.chipData.Add(Chip("e1", 500, 2000, 6));
		enter.smallChipData.Add(Chip("e2", -500, 2000, 1));
		Feed(1018, enter);
		Assert.Equal(GameData.FoodType_TankPiece, Food.serverIdToFood["e1"].foodType);
		Assert.Equal(new Vector3(-5, 20, 0), Food.serverIdToFood["e2"].transform.position);
		Assert.Equal(GameData.FoodType_Normal, Food.serverIdToFood["e2"].foodType);
		Assert.Contains("\"01:3", Session.Show("Canvas/PanelFace(Clone)/TextTime"));
		SaddChipDataProto add = new SaddChipDataProto();
		add.chipData.Add(Chip("s1", 1234, -50, 1));
		Feed(1019, add);
		Assert.Equal(new Vector3(12.34f, -0.5f, 0), Food.serverIdToFood["s1"].transform.position);

		// Eating small food (1020) and a piece (1016): each leaves the map once; a repeat, a chip
		// already gone or an unknown sid changes nothing.
		Food small = Food.serverIdToFood["s1"];
		Feed(1020, new SSmallChipRemoveDataProto { sid = "t-e", chipId = "s1" });
		Assert.False(Food.serverIdToFood.ContainsKey("s1"));
		Feed(1020, new SSmallChipRemoveDataProto { sid = "t-e", chipId = "s1" });
		Feed(1020, new SSmallChipRemoveDataProto { sid = "nobody", chipId = "e2" });
		Assert.True(Food.serverIdToFood.ContainsKey("e2"));
		Feed(1016, new SChipRemoveDataProto { sid = "t-e", chipId = "e1" });
		Assert.False(Food.serverIdToFood.ContainsKey("e1"));
		Feed(1016, new SChipRemoveDataProto { sid = "t-e", chipId = "e1" });
		Feed(1016, new SChipRemoveDataProto { sid = "t-e", chipId = "never" });
		Until(() => !small.gameObject.activeSelf, 90); // flown into the tank and gone
		Assert.Equal(10, e.Weight); // the server's moves and syncs carry the weight

		// The result reply: the day's best; an error code shows a tip.
		Feed(1005, new SUpDataTopProto { bestN = "冠军", bestW = 321, errorCode = 100 });
		Assert.Equal("冠军", GameData.dailyBestName);
		Assert.Equal(321, GameData.dailyBestWeight);
		Feed(1005, new SUpDataTopProto { bestN = "冠军", bestW = 321, errorCode = 101 });
		Assert.Contains("网络异常，本局成绩无法上传", Session.Show("Canvas/TipControl"));

		// The round's end stops the countdown at once.
		Feed(1022, new SInstanceEndProto { instanceId = 1 });
		Until(() => Session.Show("Canvas/PanelGameOver(Clone)").Length > 0, 30);
		Server.Command("endround");
	}

	[Fact]
	public void TheFireDirectionGoesOutInHundredths()
	{
		Round("ButtonOnline");
		// The server echoes the player's shot to the round; the game skips its own, so listen beside it.
		Dictionary<int, NetworkManager.msgCallFunc> handlers = (Dictionary<int, NetworkManager.msgCallFunc>)typeof(NetworkManager)
			.GetField("m_msgDic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(NetworkManager.Instance);
		NetworkManager.msgCallFunc original = handlers[1023];
		List<SSendBulletProto> echoes = new List<SSendBulletProto>();
		handlers[1023] = m =>
		{
			echoes.Add((SSendBulletProto)new PBMessageSerializer().Deserialize(new MemoryStream(m), null, typeof(SSendBulletProto)));
			original(m);
		};
		try
		{
			Do("press Canvas/MobileInput/FireButton");
			Until(() => echoes.Any(s => s.sid == GameData.sessionID), 300);
			Do("release Canvas/MobileInput/FireButton");
			SSendBulletProto shot = echoes.First(s => s.sid == GameData.sessionID);
			float angle = Player.transform.Find("firePos").rotation.eulerAngles.z * Mathf.Deg2Rad;
			Assert.Equal((int)(Mathf.Cos(angle) * 100), shot.tarX);
			Assert.Equal((int)(Mathf.Sin(angle) * 100), shot.tarY);
			Assert.InRange(shot.tarX * shot.tarX + shot.tarY * shot.tarY, 9800, 10000);
		}
		finally
		{
			handlers[1023] = original;
			Server.Command("endround");
		}
	}
}

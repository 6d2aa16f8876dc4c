/*
 * Checks the start screen's panel rules in three ways: some tests hand server replies to the game
 * through Reply, others call a panel's update method with made-up data, and the rest click the
 * panel's cells. Each test calls Use.Begin first, then sets game state, checks the texts and cells
 * shown, and finally puts back the state it changed so that later tests find it as before. Reply
 * runs two frames after queuing each message, so the handler has run and drawn before the test
 * checks anything.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.belrario.tank.protobuf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the start screen's panels rest on: reply handlers, rank texts, skin lists, mail order,
// sign-in cells.
public class PanelRuleTests
{
	/// <summary>Hands a reply to the game as if the server had sent it.</summary>
	static void Reply(short code, object message)
	{
		// The serialized bytes are queued under the reply's code, the same path a message read
		// from the socket takes.
		using (MemoryStream ms = new MemoryStream())
		{
			new PBMessageSerializer().Serialize(ms, message);
			NetworkManager.Instance.AddEvent(code, ms.ToArray());
		}
		// Two frames let the queued event be handled; the log of those frames must then contain
		// neither an exception nor the handler's failure text.
		string log = Play.Frames(2);
		Assert.DoesNotContain("Exception:", log);
		Assert.DoesNotContain("消息处理异常", log);
	}

	[Fact]
	public void ReplyHandlersPromptRenamesAndKeepDataWhileTheirPanelIsClosed()
	{
		Use.Begin();
		string name = GameData.nickName, sex = GameData.userSex, city = GameData.userCity;
		// chTime is in milliseconds: 30 × 60 × 1000 = 1,800,000 ms, half an hour, is shown as 01
		// hours.
		Reply(1008, new SChNameProto { chState = 2, chTime = 30 * 60 * 1000L, uName = name });
		Assert.Equal("还差01小时", Use.Prompt);
		// 5 × 3600 × 1000 + 1000 = 18,001,000 ms, five hours and a second, is shown as 05 hours,
		// not 06.
		Reply(1008, new SChNameProto { chState = 2, chTime = 5 * 3600 * 1000L + 1000, uName = name });
		Assert.Equal("还差05小时", Use.Prompt);
		// 30 × 3600 × 1000 = 108,000,000 ms is 30 hours, shown as 1 day and 06 hours.
		Reply(1008, new SChNameProto { chState = 2, chTime = 30 * 3600 * 1000L, uName = name });
		Assert.Equal("还差1天06小时", Use.Prompt);
		Reply(1008, new SChNameProto { chState = 3, uName = name });
		Assert.Equal("昵称包含敏感字", Use.Prompt);
		// Accepted while the account panel is closed: the start screen shows the new name.
		Reply(1008, new SChNameProto { chState = 1, uName = "新名字" });
		Assert.Equal("修改用户名成功", Use.Prompt);
		Assert.Equal("新名字", Use.Text(Use.Start + "Head/AccountName"));
		// Puts the original name back so later tests see the account as they found it.
		Reply(1008, new SChNameProto { chState = 1, uName = name });

		// Sex and city are kept with PanelAlreadyLogin closed.
		Reply(1010, new SModifyInfoProto { sex = "0", location = "5" });
		Assert.Equal(new[] { "0", "5" }, new[] { GameData.userSex, GameData.userCity });
		// Restores the saved sex and city for the same reason.
		Reply(1010, new SModifyInfoProto { sex = sex, location = city });
	}

	[Fact]
	public void RankCutsTheRateToOneDecimalAndShowsUnranked()
	{
		Use.Begin();
		string rank = Use.Panel("PanelRank");
		Use.Do("click " + Use.Start + "rank");
		// myWRank −1 is the unranked case; the rates arrive as strings.
		SViewRankProto info = new SViewRankProto { myWRank = -1, myHRank = 3, myGlobalWRankRate = "87.456", myGlobalHRankRate = "100" };
		PanelRank panel = Use.Ui.getPanel<PanelRank>(Use.Ui.PanelRank);
		panel.updateRank(new RankDataProto[0], new RankDataProto[0], info);
		Assert.Equal("我的排行：未入榜", Use.Text(rank + "MyRank"));
		// "87.456" becomes 87.4, so the rate is cut to one decimal; rounding would give 87.5.
		Assert.Equal("超越87.4%的人", Use.Text(rank + "Surpass"));

		// A row refilled for a player with no avatar while the last one's is still loading shows none.
		string row = rank + "RankScrollView(Clone)/Viewport/Content/00";
		panel.updateRank(new[] { new RankDataProto { userName = "甲", picUrl = "http://cdn.example/head/late.png" } }, new RankDataProto[0], info);
		panel.updateRank(new[] { new RankDataProto { userName = "乙", picUrl = "" } }, new RankDataProto[0], info);
		// Thirty frames, a second, give the first row's slow avatar load time to finish; its image
		// must not land on the row that is now filled for the second player.
		Play.Frames(30);
		Assert.Contains("Name \"乙\"", Use.Show(row));
		Assert.DoesNotContain("late.png", Use.Show(row));

		// The second tab switches to the other list's rank (3) and rate, and "100" is shown
		// without a decimal.
		Use.Do("click " + rank + "TabGroup/Tab2");
		Assert.Equal("我的排行：3", Use.Text(rank + "MyRank"));
		Assert.Equal("超越100%的人", Use.Text(rank + "Surpass"));
		Use.Do("click " + rank + "BtnClose", 10);
	}

	static string[] Names(string cells)
	{
		List<string> names = new List<string>();
		// Collects cells #1, #2 and so on until one is not shown, so the names come back in the
		// order shown.
		for (int n = 1; Use.Shown(cells + "#" + n); n++) names.Add(Use.Text(cells + "#" + n + "/TankName"));
		return names.ToArray();
	}

	[Fact]
	public void SkinListsSplitOwnedFromUnownedAndRandomPicksAnOwnedSkin()
	{
		Use.Begin();
		string skin = Use.Panel("PanelSkin"), cells = skin + "SkinScrollView(Clone)/SkinContent/SkinItem(Clone)";
		int inUse = GameData.playerSkinId;
		Use.Do("click " + Use.Start + "skin");
		// Owned: 10001 and 10003 (in use) and the random entry; a negative state or no entry is unowned.
		Use.Ui.getPanel<PanelSkin>(Use.Ui.PanelSkin).updateSkin(new[]
		{
			new SkinDataProto { skinId = 10001, state = 0 }, new SkinDataProto { skinId = 10003, state = 1 },
			new SkinDataProto { skinId = 10004, state = -1 },
		});
		Play.Frames(2);
		// Both sides are sorted, so only the set of owned names is checked, not their order.
		Assert.Equal(new[] { "随机出场", "蓝色战车", "绿色战车" }.OrderBy(n => n), Names(cells).OrderBy(n => n));
		Assert.Contains("used", Use.Show(Use.Row(cells, "蓝色战车")));
		Use.Do("click " + skin + "TabGroup/TabBtn1");
		Assert.Equal(new[] { "红色战车", "黄色战车", "黑色战车" }.OrderBy(n => n), Names(cells).OrderBy(n => n));
		Use.Do("click " + skin + "TabGroup/TabBtn2");
		HashSet<int> picked = new HashSet<int>();
		for (int i = 0; i < 20; i++)
		{
			// The random entry is clicked 20 times, and every skin id it picks must be an owned
			// one; both owned ids have to turn up.
			Use.Do("click " + Use.Row(cells, "随机出场"), 1);
			picked.Add(GameData.playerSkinId);
		}
		Assert.Equal(new[] { 10001, 10003 }, picked.OrderBy(id => id));

		// A skin no longer owned joins the unowned cells, shown in the list's order (by id, highest first).
		Use.Ui.getPanel<PanelSkin>(Use.Ui.PanelSkin).updateSkin(new[] { new SkinDataProto { skinId = 10001, state = 1 } });
		Use.Do("click " + skin + "TabGroup/TabBtn1");
		Assert.Equal(new[] { "黑色战车", "黄色战车", "蓝色战车", "红色战车" }, Names(cells));
		Use.Do("click " + skin + "BtnClose", 10);
		// Puts back the skin that was in use before the clicks changed it.
		GameData.playerSkinId = inUse;
	}

	[Fact]
	public void MailListsUnreadFirstAndCountsThemOnTheStartScreen()
	{
		Use.Begin();
		string mail = Use.Panel("PanelMail"), rows = mail + "ScrollView/Viewport/Content/MailItem(Clone)";
		Session.Server.Command("mail 排序 0");
		Use.Do("click " + Use.Start + "mail");
		Use.Ui.getPanel<PanelMail>(Use.Ui.PanelMail).UpdateMailItems(new List<MailData>
		{
			new MailData { title = "已读", state = 1 },
			new MailData { title = "未读一", state = 0 },
			new MailData { title = "已读附件", state = 1, gold = 5, hasFuJian = true },
			new MailData { title = "未读二", state = 0 },
		});
		Play.Frames(1);
		// Reads the titles of the first four rows in the order they are shown.
		string[] titles = Enumerable.Range(1, 4).Select(n => Use.Text(rows + "#" + n + "/MailTitle")).ToArray();
		// The two unread mails come first, in either order between them; the read one with an
		// attachment comes before the plain read one.
		Assert.Equal(new[] { "未读一", "未读二" }, titles.Take(2).OrderBy(t => t));
		Assert.Equal(new[] { "已读附件", "已读" }, titles.Skip(2));
		// The start screen's red point counts the two unread mails.
		Assert.Equal("2", Use.Text(Use.Start + "mail/redPoint/Text"));
		Use.Do("click " + mail + "BtnClose", 10);
	}

	[Fact]
	public void SignCellsMarkSignedDaysAndShowOnlyRewardsAboveTheDefault()
	{
		Use.Begin();
		string sign = Use.Panel("PanelSign"), pop = Use.Panel("PanelSignPop");
		Use.Do("click " + Use.Start + "sign");
		// signDays and isSigned are statics, so they are saved here and restored at the end.
		int days = PanelSign.signDays;
		bool signed = PanelSign.isSigned;
		PanelSign.signDays = 2;
		PanelSign.isSigned = false;
		PanelSign.instance.UpdateItems();
		Transform cells = PanelSign.instance.transform.Find("Days");
		// Day 2 signed: the mark, the cell dimmed. Day 3 (gold x5, the default) hidden, day 5 (x20) shown.
		Assert.Equal("signed.png", cells.Find("Day02/Reward").GetComponent<Image>().sprite.name);
		Assert.True(cells.Find("Day02").GetComponent<Image>().color.a < 0.2f);
		Assert.Equal(0f, cells.Find("Day03/Reward").GetComponent<Image>().color.a);
		Assert.Equal(1f, cells.Find("Day03").GetComponent<Image>().color.a);
		Assert.Equal("jinbi.png", cells.Find("Day05/Reward").GetComponent<Image>().sprite.name);
		// isSigned is false, so the sign button stays interactable.
		Assert.DoesNotContain("not interactable", Use.Show(sign + "SignBg/ButtonSign"));
		Use.Do("click " + sign + "Days/Day03");
		// Day 3's reward is the default one, so clicking it opens no pop-up; day 5's does.
		Assert.False(Use.Shown("Canvas/PanelSignPop(Clone)"));
		Use.Do("click " + sign + "Days/Day05");
		Assert.Equal("累计签到5天", Use.Text(pop + "TxtTotalSignTips"));
		Assert.Equal("X20", Use.Text(pop + "TxtWuPinCount"));
		Use.Do("click " + pop + "BtnConfirm");

		PanelSign.signDays = days;
		PanelSign.isSigned = signed;
		PanelSign.instance.UpdateItems();
		Use.Do("click " + sign + "BtnClose", 10);
	}
}

using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player loop on the start screen's panels (PanelTests, PanelRuleTests).</summary>
static class Use
{
	/// <summary>
	/// The path ends in "/", so a child's name can be appended directly, as in Start +
	/// "mail/redPoint".
	/// </summary>
	public const string Start = "Canvas/PanelStart(Clone)/";

	/// <summary>The start screen after GameManager.Start's TG sign-in; a new start when it is not so.</summary>
	public static void Begin()
	{
		// The running game is reused only when all three hold; Session.Start then just makes sure
		// the server is set up. A guest account or a hidden start panel leads to a full restart.
		if (GameManager.Instance != null && GameData.accountType == AppConst.ACCOUNT_TYPE_TG && Shown("Canvas/PanelStart(Clone)")) Session.Start();
		else Restart();
	}

	/// <summary>A new start of the game, up to the answer to its TG sign-in.</summary>
	public static void Restart()
	{
		// Cleared first so the wait below needs a new sign-in answer; a value left from the last
		// start would end it at once.
		TGAnalyze.roleID = null;
		// With no game yet, Session.Start sets up the server and then restarts itself; otherwise
		// the game is quit and loaded again.
		if (GameManager.Instance == null) Session.Start(); else Session.Restart();
		Session.Until(() => TGAnalyze.roleID != null);
	}

	/// <summary>
	/// For example, Panel("PanelRule") gives "Canvas/PanelRule(Clone)/".
	/// </summary>
	public static string Panel(string name) { return "Canvas/" + name + "(Clone)/"; }

	/// <summary>A command, a few frames and the answers to what it sent; fails on a bad path or an exception.</summary>
	public static string Do(string command, int frames = 5)
	{
		// Order matters: the command, then frames for it to act, then Sync so the server's replies
		// are in; the logs of all three are joined and checked below.
		string printed = Session.Do(command) + Play.Frames(frames) + Session.Sync();
		Assert.DoesNotContain("error:", printed);
		Assert.DoesNotContain("Exception:", printed);
		// Callers can look for "native:" lines in the returned log.
		return printed;
	}

	public static string Show(string path) { return Session.Show(path); }

	/// <summary>
	/// Relies on Session.Show turning show's error output into "".
	/// </summary>
	public static bool Shown(string path) { return Show(path) != ""; }

	/// <summary>The text show prints on the object's own line; "" when it is not shown.</summary>
	public static string Text(string path)
	{
		// Only the first line is the object itself; the lines after it belong to its children.
		string line = Show(path).Split('\n')[0];
		// For a line such as `Text "abc" ...` the outer quotes give "abc"; with no text, or
		// nothing shown (one empty line), a and b are equal or -1 and the result is "".
		int a = line.IndexOf('"'), b = line.LastIndexOf('"');
		return b > a ? line.Substring(a + 1, b - a - 1) : "";
	}

	/// <summary>The "name#n" path of the first row of list that shows the text; null when none.</summary>
	public static string Row(string list, string text)
	{
		// Rows are numbered from 1, and the search stops at the first number not shown, so a gap
		// hides the rows after it.
		for (int n = 1; Shown(list + "#" + n); n++)
			if (Show(list + "#" + n).Contains(text)) return list + "#" + n;
		return null;
	}

	public static string Prompt { get { return Text("Canvas/Prompt(Clone)/Text"); } }

	/// <summary>
	/// Needs a running game: it reads GameManager.Instance without a null check.
	/// </summary>
	public static UIManager Ui { get { return GameManager.Instance.uiManager; } }
}

// Jobs 3 and 8-17: the start screen and every panel opened from it, used through the player loop.
public class PanelTests
{
	const string Start = Use.Start;

	[Fact]
	public void StartScreenShowsTheHeadAndCountsUnreadMail()
	{
		Use.Begin();
		// The mail is sent before the restart, so the new start's mail list includes it.
		Session.Server.Command("mail 开服礼包 20");
		Use.Restart();
		// The start panel shows the head when it opens, and asks for the mail list then.
		Session.Until(() => Use.Show(Start + "Head/Image").Contains("image=" + Path.GetFileName(GameData.headUrl)));
		// Waits for the mail list's reply before the count is read.
		Session.Sync();
		// The sign red point is shown exactly when today is not yet signed.
		Assert.Equal(!PanelSign.isSigned, Use.Shown(Start + "sign/redPoint"));
		int unread = int.Parse(Use.Text(Start + "mail/redPoint/Text"));
		Assert.True(unread >= 1);
		// A pushed mail adds one to the count from the list.
		Session.Server.Command("mail 新邮件 0");
		Session.Sync();
		Assert.Equal((unread + 1).ToString(), Use.Text(Start + "mail/redPoint/Text"));
	}

	[Fact]
	public void RulesPageByClickAndDragAndGoBack()
	{
		Use.Begin();
		string rule = Use.Panel("PanelRule");
		// Ten frames let the rule panel replace the start panel.
		Use.Do("click " + Start + "rule", 10);
		Assert.False(Use.Shown("Canvas/PanelStart(Clone)"));
		Assert.Contains("Toggle1 [on]", Use.Show(rule + "ToggleGroup"));
		// A click anywhere on the rule panel turns to the next page.
		Use.Do("click Canvas/PanelRule(Clone)");
		Assert.Contains("Toggle2 [on]", Use.Show(rule + "ToggleGroup"));
		// A leftward drag of 300 goes on to page 3, with 30 frames for the scroll to settle; the
		// drag back returns to page 2.
		Use.Do("drag " + rule + "rule -300", 30);
		Assert.Contains("Toggle3 [on]", Use.Show(rule + "ToggleGroup"));
		Use.Do("drag " + rule + "rule 300");
		Assert.Contains("Toggle2 [on]", Use.Show(rule + "ToggleGroup"));
		Use.Do("click " + rule + "backButton", 10);
		Assert.False(Use.Shown("Canvas/PanelRule(Clone)"));
		Assert.True(Use.Shown("Canvas/PanelStart(Clone)"));
	}

	[Fact]
	public void RankShowsBothTabsAndATipOffline()
	{
		Use.Begin();
		string rank = Use.Panel("PanelRank"), row = rank + "RankScrollView(Clone)/Viewport/Content/00";
		// The first tab then expects a best record of 99999 and the kill tab 99.
		FightNetControl.sendFightResult(99999, 99, 60, 0); // a round's result, as the game-over panel sends it
		Use.Do("click " + Start + "rank");
		Assert.Equal("我的排行：1", Use.Text(rank + "MyRank"));
		Assert.Equal("最佳记录：99999", Use.Text(rank + "BestRecord"));
		Assert.Contains("Name \"" + GameData.PLAYER_NAME + "\"", Use.Show(row));
		Assert.Contains("Count \"99999\"", Use.Show(row));
		// The cup image may arrive a few frames after the row's text.
		Session.Until(() => Use.Show(row).Contains("CupImage image=tanke_paihangbang_diyiming.png"));
		Use.Do("click " + rank + "TabGroup/Tab2");
		Assert.Equal("最佳记录：99", Use.Text(rank + "BestRecord"));
		Assert.Contains("Count \"99\"", Use.Show(rank + "KillScrollView(Clone)/Viewport/Content/00"));
		Use.Do("click " + rank + "BtnClose", 10);
		Assert.False(Use.Shown("Canvas/PanelRank(Clone)"));
		Assert.True(Use.Shown("Canvas/PanelStart(Clone)"));

		// Offline mode is on only for the click, so the rank request fails, a tip shows and the
		// panel stays closed.
		Use.Do("offline on");
		Use.Do("click " + Start + "rank", 10);
		Use.Do("offline off");
		Assert.Equal("网络连接异常，请检查网络", Use.Text("Canvas/TipControl/Text"));
		Assert.False(Use.Shown("Canvas/PanelRank(Clone)"));

		// The kill tab taken before the reply is in, at the first open and again: the reply fills it.
		Use.Restart();
		for (int open = 0; open < 2; open++)
		{
			// Session.Do runs no frames and no Sync, so the tab below is clicked before the rank
			// reply is in; Use.Do's Sync then lets the reply fill the kill list.
			Session.Do("click " + Start + "rank");
			Use.Do("click " + rank + "TabGroup/Tab2");
			Assert.True(Use.Shown(rank + "KillWord"));
			Assert.False(Use.Shown(rank + "RankScrollView(Clone)"));
			Assert.Contains("Count \"99\"", Use.Show(rank + "KillScrollView(Clone)/Viewport/Content/00"));
			Use.Do("click " + rank + "BtnClose", 10);
		}
	}

	[Fact]
	public void SkinShopChangesAndBuysSkins()
	{
		Use.Begin();
		string skin = Use.Panel("PanelSkin"), cells = skin + "SkinScrollView(Clone)/SkinContent/SkinItem(Clone)";
		Use.Do("click " + Start + "skin", 1);
		Play.Frames(1); // the new cells' Start
		Assert.Equal(GameData.money.ToString(), Use.Text(skin + "myGoldItem/goldText"));
		// Gold pushed by the server shows in the open shop.
		int pushed = GameData.money + 250;
		Session.Server.Command("gold 250");
		Session.Until(() => Use.Text(skin + "myGoldItem/goldText") == pushed.ToString());
		// Owned tab: the first skin, then the random entry.
		Use.Do("click " + Use.Row(cells, "绿色战车"));
		Assert.Equal("出场皮肤设置成功", Use.Prompt);
		Assert.Equal(10001, GameData.playerSkinId);
		Assert.Contains("used", Use.Show(Use.Row(cells, "绿色战车")));
		Use.Do("click " + Use.Row(cells, "随机出场"));
		Assert.Contains("used", Use.Show(Use.Row(cells, "随机出场")));
		Assert.DoesNotContain("used", Use.Show(Use.Row(cells, "绿色战车")));

		// Unowned tab: enough gold for the red one, not for the black one.
		int gold = GameData.money;
		Use.Do("click " + skin + "TabGroup/TabBtn1");
		Use.Do("click " + Use.Row(cells, "红色战车"));
		Assert.Equal("是否花费100枚金币购买？", Use.Text(Use.Panel("PanelBuySkin") + "ConsumeText"));
		Use.Do("click " + Use.Panel("PanelBuySkin") + "BuyBtn");
		Assert.Equal("购买皮肤成功", Use.Prompt);
		Assert.Equal((gold - 100).ToString(), Use.Text(skin + "myGoldItem/goldText"));
		// After a purchase the shop switches to the owned tab.
		Assert.Contains("TabBtn2 [on]", Use.Show(skin + "TabGroup"));
		Assert.Contains("已拥有", Use.Show(Use.Row(cells, "红色战车")));
		Use.Do("click " + skin + "TabGroup/TabBtn1");
		// The black skin costs more than the gold left: no buy pop opens, the gold-not-enough
		// panel does instead, and its button leads to the share panel.
		Use.Do("click " + Use.Row(cells, "黑色战车"), 10);
		Assert.False(Use.Shown("Canvas/PanelBuySkin(Clone)"));
		Use.Do("click " + Use.Panel("PanelGoldNotEnough") + "GetBtn", 10);
		Assert.True(Use.Shown("Canvas/PanelShare(Clone)"));
		Use.Do("click " + Use.Panel("PanelShare") + "BtnClose");
		Use.Do("click " + skin + "BtnClose", 10);
	}

	static bool Clicking()
	{
		// True while any audio source under the AudioManager plays a clip whose name contains
		// "click".
		return AudioManager.instance.GetComponentsInChildren<AudioSource>().Any(a => a.isPlaying && a.clip.name.Contains("click"));
	}

	[Fact]
	public void SettingsTogglesPersistAndAccountButtonsWork()
	{
		Use.Begin();
		string set = Use.Panel("PanelSetting");
		string[] toggles = { "backgroundMusic", "gameMusic", "bombToggle" };
		Use.Do("click " + Start + "setting");
		Assert.Equal("糖谷登录", Use.Text(set + "account"));
		// Each click flips one toggle; the assert below expects music and sound off and auto fire
		// on afterwards.
		foreach (string toggle in toggles) Use.Do("click " + set + toggle);
		Assert.True(!GameData.MusicPlay && !GameData.SoundPlay && GameData.AUTO_FIRE);
		// Auto fire presses the fire button; with sound off a click plays nothing.
		FireButton.pressed = false;
		Play.Frames(10);
		Assert.True(FireButton.pressed);
		Assert.True(Clicking());
		Use.Do("click " + set + "BtnExit", 10);
		Assert.False(Clicking());
		// Quitting the TG account leaves the game signed in as a guest.
		Session.Until(() => Use.Text(set + "account") == "游客登录");
		Use.Do("click " + set + "BtnLogin", 10);
		Assert.True(Use.Shown("Canvas/PanelAccount(Clone)"));
		Assert.False(Use.Shown("Canvas/PanelSetting(Clone)"));

		// Back on TG through PanelLogin's button; a new start reads the toggles back (and signs in with TG again).
		Use.Do("click Canvas/PanelAccount(Clone)/ButtonTGLogin", 10);
		Use.Restart();
		Use.Do("click " + Start + "setting");
		// Show prints a toggle as its name then its state, so after trimming, the second
		// space-separated token is "[on]" or "[off]".
		Assert.Equal(new[] { "[off]", "[off]", "[on]" }, toggles.Select(t => Use.Show(set + t).Trim().Split(' ')[1]));
		// Clicking each toggle again gives music and sound on and auto fire off, as asserted next.
		foreach (string toggle in toggles) Use.Do("click " + set + toggle);
		Assert.True(GameData.MusicPlay && GameData.SoundPlay && !GameData.AUTO_FIRE);
		FireButton.pressed = false;
		Use.Do("click " + set + "CloseBtn", 10);
	}

	[Fact]
	public void SignInGivesTheDaysRewardAndGreysTheButton()
	{
		Use.Begin();
		string sign = Use.Panel("PanelSign"), pop = Use.Panel("PanelSignPop");
		Use.Do("click " + Start + "sign");
		Assert.True(Use.Shown(Start + "sign/redPoint"));
		// The sign button signs the next day: with 2 days signed, day is 3 and the reward is entry
		// [2] of the list.
		int gold = GameData.money, day = PanelSign.signDays + 1;
		int reward = SignRewardData.GetAllSignRewardsList()[day - 1].number;
		Use.Do("click " + sign + "SignBg/ButtonSign");
		Assert.Equal("累计签到" + day + "天", Use.Text(pop + "TxtTotalSignTips"));
		Assert.Equal("X" + reward, Use.Text(pop + "TxtWuPinCount"));
		Assert.Equal(gold + reward, GameData.money);
		Assert.Contains("image=btn_grey [button] (not interactable)", Use.Show(sign + "SignBg/ButtonSign"));
		// Day cells are named with two digits, so day 3 is "Day03".
		Assert.Contains("image=signed.png", Use.Show(sign + "Days/Day" + day.ToString("00")));
		Assert.False(Use.Shown(Start + "sign/redPoint"));
		Use.Do("click " + pop + "BtnConfirm", 10);

		// A cell with a shown reward opens its pop.
		Use.Do("click " + sign + "Days/Day07");
		// Day 7's cell shows its reward pop without signing.
		Assert.Equal("累计签到7天", Use.Text(pop + "TxtTotalSignTips"));
		Assert.Contains("image=pifu10002.png", Use.Show(pop + "ImgWuPin"));
		Use.Do("click " + pop + "BtnConfirm");
		Use.Do("click " + sign + "BtnClose", 10);
	}

	[Fact]
	public void MailReadsCollectsDeletesAndTakesPushes()
	{
		Use.Begin();
		string mail = Use.Panel("PanelMail"), content = Use.Panel("PanelMailContent");
		string rows = mail + "ScrollView/Viewport/Content/MailItem(Clone)";
		// Sent before the list opens, so the mail is in the list the panel asks for.
		Session.Server.Command("mail 礼包 50");
		Use.Do("click " + Start + "mail");
		// Read: its text and reward, the gold taken, the row marked read.
		int gold = GameData.money;
		Use.Do("click " + Use.Row(rows, "礼包"));
		Assert.Equal("礼包", Use.Text(content + "Title"));
		Assert.Equal("系统邮件", Use.Text(content + "TxtContent"));
		Assert.Equal("X50", Use.Text(content + "RewardShowBar/RewardItem(Clone)/TxtWuPinCount"));
		// Opening a mail with a reward collects it at once.
		Assert.Equal(gold + 50, GameData.money);
		Use.Do("click " + content + "RewardShowBar/RewardItem(Clone)");
		Assert.Equal("X50", Use.Text(Use.Panel("PanelRewardPop") + "RewardItem/TxtWuPinCount"));
		Use.Do("click " + Use.Panel("PanelRewardPop") + "ConfirmButton");
		Use.Do("click " + content + "BtnConfirm", 10);
		Assert.Contains("image=mail_open", Use.Show(Use.Row(rows, "礼包")));

		// A push while the list is open goes on top; collect all, delete the read.
		Session.Server.Command("mail 新到 0");
		Session.Sync();
		// Without "#n" the path finds the first row, so the pushed mail is on top.
		Assert.Equal("新到", Use.Text(rows + "/MailTitle"));
		Use.Do("click " + mail + "BtnFastCollect");
		// Row returns null when no row shows a blue point, meaning every mail is collected.
		Assert.Null(Use.Row(rows, "BluePoint"));
		Assert.False(Use.Shown(Start + "mail/redPoint"));
		Use.Do("click " + mail + "BtnDeleteRead");
		// Deleting the read mail leaves no rows, and the blank tip shows.
		Assert.False(Use.Shown(rows));
		Assert.True(Use.Shown(mail + "BlankTips"));
		Use.Do("click " + mail + "BtnClose", 10);
	}

	[Fact]
	public void RenameAndSexAndCityFromTheAccountPanels()
	{
		Use.Begin();
		string login = Use.Panel("PanelAlreadyLogin"), info = Use.Panel("PanelAccountInfo"), name = info + "Container/AccountInputField";
		Use.Do("click " + Start + "Head");
		Use.Do("click " + login + "BtnRevise");
		Assert.Equal(GameData.PLAYER_NAME, Use.Text(name));
		Use.Do("click " + info + "Container/BtnRevise");
		// A keyboard 300 high lifts the container so that the input field's y plus 300 gives the
		// container's y.
		Use.Do("native KeyboardShow 300");
		Transform container = Use.Ui.getPanel<PanelAccountInfo>(Use.Ui.PanelAccountInfo).transform.Find("Container");
		Assert.Equal(container.Find("AccountInputField").localPosition.y + 300, container.localPosition.y);

		// The first rename succeeds; the next is refused by the cooldown, then a sensitive word,
		// then an empty name, and the name stays the first one.
		Use.Do("type " + name + " 坦克王");
		Assert.Equal("修改用户名成功", Use.Prompt);
		Assert.Equal("坦克王", Use.Text(Start + "Head/AccountName"));
		Use.Do("type " + name + " 坦克二");
		Assert.Equal("还差23小时", Use.Prompt);
		Use.Do("type " + name + " 我是管理员");
		Assert.Equal("昵称包含敏感字", Use.Prompt);
		Use.Do("type " + name);
		Assert.Equal("用户名不能为空", Use.Prompt);
		Assert.Equal("坦克王", GameData.PLAYER_NAME);

		Use.Do("click " + info + "Container/ToggleGroup/ToggleMan");
		// Option index 2 of the city list is the one shown as 天津 below.
		Use.Do("pick " + info + "Container/DropdownCity 2");
		Use.Do("click " + info + "Container/ButtonClose");
		Assert.Equal("城市：天津", Use.Text(login + "TextCity"));
		Assert.Contains("image=icon_man", Use.Show(login + "ImageSex"));
		Use.Do("click " + login + "ButtonClose", 10);
	}

	[Fact]
	public void AvatarChosenAndClosedChangesTheHead()
	{
		Use.Begin();
		string heads = Use.Panel("PanelChooseHead") + "HeadScrollView(Clone)/Content/ItemHead(Clone)";
		Use.Do("click " + Start + "Head");
		Use.Do("click " + Use.Panel("PanelAlreadyLogin") + "Head", 10);
		// Five heads are listed and no sixth.
		Assert.True(Use.Shown(heads + "#5"));
		Assert.False(Use.Shown(heads + "#6"));
		// The list, one avatar a row, is as tall as its rows.
		HorizontalScrollView view = Use.Ui.getPanel<PanelSystemHead>(Use.Ui.PanelChooseHead).m_scrollViewScript;
		Assert.True(view.content.GetComponent<RectTransform>().sizeDelta.y >= 5 * view.itemHeight);
		// Picks a head other than the current one: tanke3 when the head is tanke2, tanke2
		// otherwise.
		string image = GameData.headUrl.EndsWith("tanke2.png") ? "tanke_pifu_tanke3.png" : "tanke_pifu_tanke2.png";
		Use.Do("click " + Use.Row(heads, image));
		// The chosen row shows a hook at once, but the start screen's head changes only after the
		// panel is closed.
		Assert.Contains("Hook", Use.Show(Use.Row(heads, image)));
		Use.Do("click " + Use.Panel("PanelChooseHead") + "BtnClose");
		Session.Until(() => Use.Show(Start + "Head/Image").Contains("image=" + image));
		Assert.EndsWith("skin/" + image, GameData.headUrl);
	}

	[Fact]
	public void ShareShowsCountsCopiesAndSharesToQQAndWeChat()
	{
		Use.Begin();
		string share = Use.Panel("PanelShare"), select = Use.Panel("PanelPlatformSelect");
		Use.Do("click " + Start + "BtnShare");
		string url = ShareManager.ShareUrl;
		Assert.Equal(url, Use.Text(share + "LinkBackground/LinkAddress"));
		Assert.Contains("/share?sid=", url);
		int total = int.Parse(Use.Text(share + "TotalBackground/TotalCount"));
		// A friend opens the link: the counts rise on the next open.
		WWW visit = new WWW(url);
		Session.Until(() => visit.isDone);
		Use.Do("click " + share + "BtnClose", 10);
		Use.Do("click " + Start + "BtnShare");
		Assert.Equal((total + 1).ToString(), Use.Text(share + "TotalBackground/TotalCount"));
		Assert.NotEqual("0", Use.Text(share + "TodayBackground/TodayCount"));

		// The native call is not shown on screen; it only appears in the log Use.Do returns.
		Assert.Contains("native: CopyTextToClipBoard(" + url + ")", Use.Do("click " + share + "ButtonCopy"));
		Use.Do("click " + Use.Panel("PanelCopySucceed") + "BtnConfirm");
		Use.Do("click " + share + "ButtonShare");
		Assert.Contains("native: QQConnectShareText(" + url, Use.Do("click " + select + "CtnPlatformIcons/QQ", 10));
		// The QQ share closed the share panel, so it is opened again before the WeChat share.
		Use.Do("click " + Start + "BtnShare");
		Use.Do("click " + share + "ButtonShare");
		Assert.Contains("native: WXShare(" + url, Use.Do("click " + select + "CtnPlatformIcons/WX", 10));
		Assert.False(Use.Shown("Canvas/PanelShare(Clone)"));
	}

	[Fact]
	public void AnnouncementBoardShowsTheNotice()
	{
		Use.Begin();
		string board = Use.Panel("PanelAnnouncementBoard");
		Use.Do("click " + Start + "BtnAnnouncementBoard");
		Assert.Equal("公告", Use.Text(board + "TextTitle"));
		Assert.StartsWith("欢迎来到坦克大作战", Use.Text(board + "TextSummary"));
		Use.Do("click " + board + "BtnOk", 10);
		Assert.False(Use.Shown("Canvas/PanelAnnouncementBoard(Clone)"));
	}
}

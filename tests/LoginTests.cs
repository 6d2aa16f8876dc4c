/*
 * Drives the game as a player does through Session: clicking paths on the start screen, typing,
 * sending native callbacks and server commands, then checking what the screen and GameData show.
 * Acct holds the shared steps, and its Login is the hinge: it clears GameData.sessionID, runs the
 * steps and waits up to 900 frames for a server login reply to set it again, so every step ending
 * in a new login goes through it. All tests share one session, so tests that leave the TG account
 * end by returning to it, and debug or offline mode is reset in finally blocks.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Account steps as a player takes them on the start screen.</summary>
static class Acct
{
	public const string Start = "Canvas/PanelStart(Clone)";

	public static string Name { get { return Text(Start + "/Head/AccountName"); } }

	/// <summary>The text shown at the path; empty when nothing active is there.</summary>
	public static string Text(string path)
	{
		// Session.Show describes the object with its text as the first quoted part; no match gives
		// an empty string.
		Match m = Regex.Match(Session.Show(path), "\"([^\"]*)\"");
		return m.Success ? m.Groups[1].Value : "";
	}

	/// <summary>The session on its start screen, with the replies to all it has sent so far handled.</summary>
	public static void Ready()
	{
		Session.Start();
		// Sync waits until every reply to what was sent has been handled.
		Session.Sync();
	}

	/// <summary>
	/// Six frames after the click give panels time to open or close; the logs of both are returned.
	/// </summary>
	public static string Click(string path) { return Session.Do("click " + path) + Play.Frames(6); }

	/// <summary>Does the steps, then runs frames until the server's login reply has come in.</summary>
	public static string Login(Func<string> steps)
	{
		// Cleared first so the wait ends on a new login reply, not one from before.
		GameData.sessionID = null;
		return steps() + Session.Until(() => GameData.sessionID != null, 900);
	}

	/// <summary>The account line of the settings panel, which is then closed again.</summary>
	public static string Setting()
	{
		Click(Start + "/setting");
		string shown = Text("Canvas/PanelSetting(Clone)/account");
		Click("Canvas/PanelSetting(Clone)/CloseBtn");
		return shown;
	}

	/// <summary>Settings' exit button: logs out to a guest.</summary>
	public static string Logout()
	{
		// Exit starts a new guest login, so both clicks run inside Login; the settings panel is
		// closed only afterwards.
		string log = Login(() => Click(Start + "/setting") + Click("Canvas/PanelSetting(Clone)/BtnExit"));
		Click("Canvas/PanelSetting(Clone)/CloseBtn");
		return log;
	}

	/// <summary>A guest's head opens PanelLogin; one of its buttons signs in.</summary>
	public static string LoginWith(string button)
	{
		// The head click opens PanelAccount, and the chosen button there starts the login.
		string log = Login(() => Click(Start + "/Head") + Click("Canvas/PanelAccount(Clone)/" + button));
		// Dismisses the confirmation panel shown after the sign-in.
		Click("Canvas/PanelAlreadyLogin(Clone)/ButtonClose");
		return log;
	}

	/// <summary>Back on a TG account, as the session runs, from a guest.</summary>
	public static void BackToTG()
	{
		LoginWith("ButtonTGLogin");
		Assert.Equal(AppConst.ACCOUNT_TYPE_TG, GameData.accountType);
	}

	/// <summary>A time stored as the game stores expiry times, seconds from now.</summary>
	public static string In(double seconds) { return (TimeUtil.nowTimeFrom1970InSeconds() + seconds).ToString(); }
}

// Jobs 2, 18-24: debug entry, logins, exit, network loss and server pushes, by use.
public class LoginTests
{
	const string Start = Acct.Start;

	[Fact]
	public void DebugEntryTakesTheTypedAddressAndPlayerSuffix()
	{
		Acct.Ready();
		AppConst.isDebug = true;
		try
		{
			// With isDebug set, the restart stops at 0.80 on the loading bar, where the debug
			// inputs are shown.
			Session.Restart(() => Session.Show("Canvas/ImageLoadingBar").Contains("fill=0.80"));
			Session.Do("type Canvas/InputServerIP 127.0.0.1:" + Session.Server.TcpPort);
			// The player id is appended to the device id, giving "test-device2".
			Session.Do("type Canvas/InputPlayerID 2");
			Session.Do("click Canvas/inputButton");
			Session.Until(() => Session.Show(Start).Length > 0);
			Assert.Equal("test-device2", GameNetControl.DeviceID);
			Assert.Equal(Session.Server.TcpPort, AppConst.SocketPort);
			Acct.Click(Start + "/ButtonBg/ButtonStart");
			// Waits so the per-second message count has time to show on the face panel.
			Session.Do("wait 1.5");
			Assert.Contains("每秒收到的总消息数", Session.Show("Canvas/PanelFace(Clone)/TextDebug"));
		}
		finally
		{
			AppConst.isDebug = false;
		}
		// Restarts so the game runs again with debug off.
		Session.Restart();
	}

	[Fact]
	public void GuestLogsInAtAStartAfterLogout()
	{
		Acct.Ready();
		Acct.Logout();
		// After a logout the next start logs in as a guest without any click.
		Session.Restart();
		Play.Frames(10);
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		Assert.StartsWith("游客", GameData.guestName);
		Assert.Equal(GameData.PLAYER_NAME, Acct.Name);
		Assert.Equal(1, LocalData.getInt("0.1"));
		Assert.Equal("游客登录", Acct.Setting());
		Acct.BackToTG();
	}

	[Fact]
	public void TGLogsInAtStartSwitchesAndLogsOut()
	{
		Acct.Ready();
		Assert.Equal(AppConst.ACCOUNT_TYPE_TG, GameData.accountType);
		Assert.Equal("糖谷登录", Acct.Setting());
		string uid = GameData.tgUID;
		Acct.Logout();
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		Assert.Equal("游客登录", Acct.Setting());

		// From a guest, the TG button goes through TGChangeAccount and yields a new uid, which is
		// reported as a createRole event.
		string log = Acct.LoginWith("ButtonTGLogin");
		Assert.Contains("native: TGChangeAccount", log);
		Assert.NotEqual(uid, GameData.tgUID);
		Assert.Contains("TGAnalyze(createRole, 1, DefaultServer, " + GameData.tgUID, log);
		Assert.Equal("糖谷登录", Acct.Setting());
	}

	[Fact]
	public void QQLoginIsKeptAcrossARestartUntilItExpires()
	{
		Acct.Ready();
		Acct.Logout();
		Acct.LoginWith("ButtonQQLogin");
		Assert.Equal(AppConst.ACCOUNT_TYPE_QQ, GameData.accountType);
		Assert.StartsWith("QQ用户", Acct.Name);
		Session.Until(() => Session.Show(Start + "/Head/Image").Contains("_50.png"));
		Assert.Equal("QQ登录", Acct.Setting());
		Acct.Logout();
		Assert.Equal("游客登录", Acct.Setting());

		Acct.LoginWith("ButtonQQLogin");
		// Clearing these in memory means the restart must restore the QQ account from storage.
		GameData.qqName = GameData.qqAccessToken = null;
		Session.Restart();
		Assert.Equal(AppConst.ACCOUNT_TYPE_QQ, GameData.accountType);
		Assert.StartsWith("QQ用户", Acct.Name);

		// With the stored expiry a minute past, the next start drops to the guest and deletes the
		// token.
		LocalData.setString(LocalData.QQ_EXP_DATE_TIME, Acct.In(-60));
		Session.Restart();
		Assert.Equal("游客登录", Acct.Setting());
		Assert.False(LocalData.hasKey(LocalData.QQ_ACCESS_TOKEN));
		Acct.BackToTG();
	}

	[Fact]
	public void WeChatLoginIsRefreshedAtARestartUntilItExpires()
	{
		Acct.Ready();
		Acct.Logout();
		Acct.LoginWith("ButtonWXLogin");
		Assert.Equal(AppConst.ACCOUNT_TYPE_WX, GameData.accountType);
		Assert.StartsWith("微信用户", Acct.Name);
		Assert.Equal("微信登录", Acct.Setting());
		Acct.Logout();
		Assert.Equal("游客登录", Acct.Setting());

		Acct.LoginWith("ButtonWXLogin");
		// Cleared in memory so the restart must refresh WeChat from the stored refresh token.
		GameData.wxName = GameData.wxAccessToken = GameData.wxOpenid = null;
		Session.Restart();
		Assert.Equal(AppConst.ACCOUNT_TYPE_WX, GameData.accountType);
		Assert.StartsWith("微信用户", Acct.Name);

		LocalData.setString(LocalData.WX_REFRESH_EXP_TIME, Acct.In(-60));
		Session.Restart();
		Assert.Equal("游客登录", Acct.Setting());
		Assert.False(LocalData.hasKey(LocalData.WX_REFRESH_TOKEN));
		Acct.BackToTG();
	}

	[Fact]
	public void ExitMenuClosesOrQuitsThroughTheNativeSide()
	{
		Acct.Ready();
		Session.Do("native TGShowExitGameMenu x");
		Assert.NotEqual("", Session.Show("Canvas/PanelExitGame(Clone)"));
		Acct.Click("Canvas/PanelExitGame(Clone)/ButtonNo");
		Assert.Equal("", Session.Show("Canvas/PanelExitGame(Clone)"));

		Session.Do("native TGShowExitGameMenu x");
		string log = Acct.Click("Canvas/PanelExitGame(Clone)/ButtonYes");
		Assert.Contains("native: TGDidExitGame", log);
		Assert.True(PlayerLoop.QuitRequested);
		// Reset so later tests are not seen as quitting.
		PlayerLoop.QuitRequested = false;
		Acct.Click("Canvas/PanelExitGame(Clone)/ButtonNo");
	}

	[Fact]
	public void OfflineStopsLoadingAndNetButtonsAndADropLogsInAgain()
	{
		Acct.Ready();
		// Going offline before the restart stops loading at the disconnected panel, and
		// GameManager is never created.
		Session.Do("offline on");
		try
		{
			Session.Restart(() => Session.Show("HttpManager/PanelNetDisconnected").Length > 0);
			Play.Frames(30);
			Assert.True(GameManager.Instance == null);
		}
		finally
		{
			Session.Do("offline off");
		}
		// Once online again the start screen appears by itself and the disconnected panel goes
		// away.
		Session.Until(() => Session.Show(Start).Length > 0);
		Assert.Equal("", Session.Show("HttpManager/PanelNetDisconnected"));
		Acct.Ready();

		Session.Do("offline on");
		// A click made while offline shows the network tip and opens no rank panel.
		Acct.Click(Start + "/rank");
		Session.Do("offline off");
		Assert.Equal("网络连接异常，请检查网络", Acct.Text("Canvas/TipControl/Text"));
		Assert.Equal("", Session.Show("Canvas/PanelRank(Clone)"));

		// The server drops the connection; the client reconnects and logs in again as the same TG
		// account.
		Acct.Login(() => { Session.Server.Command("drop"); return ""; });
		Assert.Equal(AppConst.ACCOUNT_TYPE_TG, GameData.accountType);
	}

	[Fact]
	public void ServerPushesLevelGoldMailAndInheritance()
	{
		Acct.Ready();
		// A mail sent before the restart makes the badge show a count that can be waited on.
		Session.Server.Command("mail 欢迎 0");
		Session.Restart();
		Acct.Ready();
		string badge = Start + "/mail/redPoint/Text";
		Session.Until(() => Acct.Text(badge) != "");
		int unread = int.Parse(Acct.Text(badge)), money = GameData.money;

		Session.Server.Command("level 5 120");
		Session.Server.Command("gold 50");
		Session.Server.Command("mail 礼物 10");
		Session.Until(() => GameData.playerLevel == 5 && GameData.playerExp == 120 && GameData.money == money + 50);
		Session.Until(() => Acct.Text(badge) == (unread + 1).ToString());

		// The inherit command takes effect on the next login reply, so the drop and relogin make
		// PanelExtend appear.
		Session.Server.Command("inherit");
		Acct.Login(() => { Session.Server.Command("drop"); return ""; });
		Session.Until(() => Session.Show("Canvas/PanelExtend(Clone)").Length > 0);
		Acct.Click("Canvas/PanelExtend(Clone)/BtnConfirm");
		Assert.Equal("", Session.Show("Canvas/PanelExtend(Clone)"));
	}
}

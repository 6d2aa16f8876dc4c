/*
 * Tests the client's login rules against its running session. A loopback TcpListener stands in for
 * the game server to read raw login frames, while other tests queue login replies on
 * NetworkManager or drive AccountManager, LocalData and native callback strings through Session
 * and Acct. GameData and LocalData are global and shared by every test, so tests that change the
 * account either restore the saved TG fields in a finally block or end with BackToTG. Frames are
 * read with ReadLogin, which expects a four-byte header of a big-endian length and a big-endian
 * command id.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.belrario.tank.protobuf;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules the logins rest on: the login request and reply, stored accounts, native callbacks,
// the socket's reconnect.
public class LoginRuleTests
{
	/// <summary>
	/// Stream.Read may return fewer bytes than asked, so this keeps reading at offset got until all
	/// n bytes are in.
	/// </summary>
	static byte[] ReadExact(Stream s, int n)
	{
		byte[] b = new byte[n];
		for (int got = 0; got < n; ) got += s.Read(b, got, n - got);
		return b;
	}

	/// <summary>Reads one frame as SocketClient writes it and decodes it as a login request.</summary>
	static CloginProto ReadLogin(NetworkStream s)
	{
		// With this timeout a missing frame makes Read throw an IOException, so the test fails
		// instead of blocking forever.
		s.ReadTimeout = 5000;
		byte[] head = ReadExact(s, 4);
		// Bytes 2 and 3 are the big-endian command id, and a login request must carry 1000.
		Assert.Equal(1000, head[2] << 8 | head[3]);
		// The length in bytes 0 and 1 counts the two command bytes as well, so the body is two
		// shorter; e.g. header 00 2A 03 E8 gives length 42, command 1000 and a 40-byte body.
		byte[] body = ReadExact(s, (head[0] << 8 | head[1]) - 2);
		return (CloginProto)new PBMessageSerializer().Deserialize(new MemoryStream(body), null, typeof(CloginProto));
	}

	/// <summary>The session's TG account again, as the TG SDK hands it back, and no stored account.</summary>
	static void BackToTG(string uid, string token)
	{
		// Replays the SDK callback with the saved uid and token and waits for the server's reply,
		// so sessionID is set again.
		Acct.Login(() => Session.Do("native TGLoginCallback " + uid + "," + token));
		LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, 1);
		// QQVerifySuccess stores its three arguments under "5.1" to "5.3"; deleting these keys
		// leaves a later start nothing to restore.
		foreach (string key in new[] { "5.1", "5.2", "5.3", "5.51", "5.52", "5.53", "5.55" }) LocalData.deleteKey(key);
	}

	[Fact]
	public void LoginCarriesEachAccountTypesFieldsAndIsSentAgainOnReconnect()
	{
		// Port 0 lets the system pick a free port, which is then given to AppConst.SocketPort so
		// the client dials this listener rather than the session's server.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		GameObject go = null;
		Play.Scene(() => { go = new GameObject("NetworkManager"); go.AddComponent<NetworkManager>(); });
		Play.Frames(1); // its first connection check, before any connection, as at loading
		AppConst.SocketAddress = "127.0.0.1";
		AppConst.SocketPort = ((IPEndPoint)listener.LocalEndpoint).Port;
		// Cleared so the wait below ends only once this new connection is up.
		GameNetControl.netSucceed = false;
		NetworkManager.Instance.connet();
		// These are overwritten for the cases below and put back in the finally block, since later
		// tests expect the session's TG account.
		int type = GameData.accountType;
		string uid = GameData.tgUID, token = GameData.tgToken, name = GameData.tgName;
		try
		{
			// Waiting for a pending connection first keeps AcceptTcpClient from blocking the frame
			// loop.
			Session.Until(() => listener.Pending());
			using (TcpClient peer = listener.AcceptTcpClient())
			{
				Session.Until(() => GameNetControl.netSucceed);
				GameNetControl.DeviceID = "dev";
				GameData.qqOpenID = "qo"; GameData.qqAccessToken = "qt"; GameData.qqName = "qn"; GameData.qqFigureUrl = "qf";
				GameData.wxOpenid = "wo"; GameData.wxAccessToken = "wt"; GameData.wxName = "wn"; GameData.wxFigureUrl = "wf";
				GameData.tgUID = "to"; GameData.tgToken = "tt"; GameData.tgName = "tn";
				// Each row is the account type, then the expected pid, openId, token, nickName and
				// figureUrl; the guest sends empty strings and TG sends no figure url.
				string[][] cases =
				{
					new[] { "1", "guest_android", "", "", "", "" },
					new[] { "2", "wx_android", "wo", "wt", "wn", "wf" },
					new[] { "3", "qq_android", "qo", "qt", "qn", "qf" },
					new[] { "4", "tg_android", "to", "tt", "tn", "" },
				};
				foreach (string[] c in cases)
				{
					GameData.accountType = int.Parse(c[0]);
					GameNetControl.loginServer();
					CloginProto m = ReadLogin(peer.GetStream());
					// The sent type is put first so the whole row is compared in one assertion.
					Assert.Equal(c, new[] { c[0], m.pid, m.openId, m.token, m.nickName, m.figureUrl });
					Assert.Equal("dev", m.did);
				}
				// While connected, the 10 s check does not reconnect.
				Play.Frames(330);
				Assert.False(listener.Pending());
			}
			// Dropped: within 10 s the client connects again and logs in as the same account.
			Session.Until(() => listener.Pending(), 330);
			// accountType is still 4 from the last case, so the reconnect login carries the TG
			// open id set above.
			using (TcpClient again = listener.AcceptTcpClient())
				Assert.Equal("to", ReadLogin(again.GetStream()).openId);
		}
		finally
		{
			GameData.accountType = type;
			GameData.tgUID = uid; GameData.tgToken = token; GameData.tgName = name;
			listener.Stop();
			// Unity destroys the object only at the end of the frame, so one more frame runs to
			// remove NetworkManager before the next test.
			Object.Destroy(go);
			Play.Frames(1);
		}
	}

	/// <summary>
	/// Encodes the reply and queues it on NetworkManager as command 1000, as if it came from the
	/// server, then runs two frames for it to be handled and returns their log.
	/// </summary>
	static string Reply(SloginProto m)
	{
		MemoryStream ms = new MemoryStream();
		new PBMessageSerializer().Serialize(ms, m);
		NetworkManager.Instance.AddEvent(1000, ms.ToArray());
		return Play.Frames(2);
	}

	/// <summary>
	/// Only the skin, the inherit flag, isCreateTime and today's sign state vary; monthSignDays is
	/// always 3.
	/// </summary>
	static SloginProto Login(int skin, int inherit, int created, bool signed)
	{
		return new SloginProto
		{
			sid = "s-rule", userName = "u", uName = "", wRank = "", hRank = "", sex = "1", location = "1", bestN = "", picUrl = "",
			skin = skin, inherit = inherit, isCreateTime = created, createTime = "7",
			signInData = new SignInMsgDataProto { monthSignDays = 3, todayIsSign = signed },
		};
	}

	[Fact]
	public void LoginReplySetsSkinSignInInheritanceAndTheCreateRoleEvent()
	{
		Acct.Ready();
		// Closing the sign panel first means the one checked after the reply is the one the reply
		// opened.
		Acct.Click("Canvas/PanelSign(Clone)/BtnClose");
		string log = Reply(Login(0, 1, 1, false));
		// A skin of 0 in the reply leaves the player on skin 1.
		Assert.Equal(1, GameData.playerSkinId);
		Assert.NotEqual("", Session.Show("Canvas/PanelExtend(Clone)"));
		Assert.Equal(3, PanelSign.signDays);
		Assert.NotEqual("", Session.Show("Canvas/PanelSign(Clone)"));
		// isCreateTime of 1 makes the client report a createRole event.
		Assert.Contains("TGAnalyze(createRole", log);

		Acct.Click("Canvas/PanelExtend(Clone)/BtnConfirm");
		Acct.Click("Canvas/PanelSign(Clone)/BtnClose");
		// A real skin id is taken as is, while inherit 0, created 0 and an already signed day open
		// no panel and report nothing.
		log = Reply(Login(10002, 0, 0, true));
		Assert.Equal(10002, GameData.playerSkinId);
		Assert.True(PanelSign.isSigned);
		Assert.Equal("", Session.Show("Canvas/PanelExtend(Clone)") + Session.Show("Canvas/PanelSign(Clone)"));
		Assert.DoesNotContain("createRole", log);

		// Sends a real login to the session's server so the client's state matches that server
		// again.
		Acct.Login(() => { GameNetControl.loginServer(); return ""; });
	}

	[Fact]
	public void AccountTypesStoreTheirKeysAndLogOutToAGuest()
	{
		Acct.Ready();
		string uid = GameData.tgUID, token = GameData.tgToken;
		const string head = "http://cdn.example/head/rule.png";
		// Indexed by account type from 1 to 4; slot 0 stays 0.
		int[] stored = new int[5];
		for (int type = 1; type <= 4; type++)
		{
			// Reports a fetched name for each type in turn and records the last-login type stored
			// after each.
			AccountManager.getAccountInfoSuccess(type, "n" + type, head);
			stored[type] = LocalData.getInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE);
		}
		// The TG account is never stored: the last stored type stays.
		Assert.Equal(new[] { 0, 1, 2, 3, 3 }, stored);
		Assert.Equal(new[] { "n1", "n2", "n3", "n4" }, new[] { GameData.guestName, GameData.wxName, GameData.qqName, GameData.tgName });

		AccountManager.QQVerifySuccess("qo", "qt", "123");
		Assert.Equal(new[] { "qo", "qt", "123" }, new[] { LocalData.getString("5.1"), LocalData.getString("5.2"), LocalData.getString("5.3") });
		GameData.accountType = AppConst.ACCOUNT_TYPE_QQ;
		// Logout logs in again as a guest, so the step waits for the new session id.
		Acct.Login(() => { AccountManager.logout(); return ""; });
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		Assert.Equal(1, LocalData.getInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE));
		Assert.False(LocalData.hasKey("5.1") || LocalData.hasKey("5.2") || LocalData.hasKey("5.3"));

		// A stored type of 2 checks that a WeChat logout also stores the guest type 1.
		LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, 2);
		GameData.accountType = AppConst.ACCOUNT_TYPE_WX;
		Acct.Login(() => { AccountManager.logout(); return ""; });
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		Assert.Equal(1, LocalData.getInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE));

		BackToTG(uid, token);
	}

	/// <summary>
	/// Runs waitForNet as the game does at launch, which restores the stored account, and waits for
	/// the login it leads to.
	/// </summary>
	static string Restore()
	{
		return Acct.Login(() => { HttpManager.Instance.StartCoroutine(HttpManager.Instance.waitForNet()); return ""; });
	}

	[Fact]
	public void StoredAccountsAreRestoredUntilTheyExpire()
	{
		Acct.Ready();
		string uid = GameData.tgUID, token = GameData.tgToken;
		// Stored type 3 with an open id, a token and an expiry an hour ahead is restored as QQ.
		LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, 3);
		LocalData.setString(LocalData.QQ_OPEN_ID, "qqrule");
		LocalData.setString(LocalData.QQ_ACCESS_TOKEN, "qt");
		LocalData.setString(LocalData.QQ_EXP_DATE_TIME, Acct.In(3600));
		Restore();
		Assert.Equal(AppConst.ACCOUNT_TYPE_QQ, GameData.accountType);
		Assert.Equal("QQ用户rule", GameData.qqName);

		// With the expiry a minute past, the restore falls back to the guest, stores type 1 and
		// deletes the QQ keys.
		LocalData.setString(LocalData.QQ_EXP_DATE_TIME, Acct.In(-60));
		Restore();
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		Assert.Equal(1, LocalData.getInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE));
		Assert.False(LocalData.hasKey(LocalData.QQ_OPEN_ID) || LocalData.hasKey(LocalData.QQ_ACCESS_TOKEN));

		LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, 2);
		LocalData.setString(LocalData.WX_REFRESH_TOKEN, "rt_old");
		// A WeChat refresh token past its expiry is deleted together with its expiry time.
		LocalData.setString(LocalData.WX_REFRESH_EXP_TIME, Acct.In(-60));
		Restore();
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		Assert.False(LocalData.hasKey(LocalData.WX_REFRESH_TOKEN) || LocalData.hasKey(LocalData.WX_REFRESH_EXP_TIME));

		// A refresh token the service refuses: authorised again through the native side, and no
		// login goes out without an open id meanwhile.
		LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, 2);
		LocalData.setString(LocalData.WX_REFRESH_TOKEN, "rt_revoked");
		LocalData.setString(LocalData.WX_REFRESH_EXP_TIME, Acct.In(3600));
		GameData.wxName = "before";
		// Clearing these means the waits below see only what the new authorisation sets.
		GameData.wxAccessToken = GameData.wxOpenid = GameData.sessionID = null;
		bool nameless = false;
		HttpManager.Instance.StartCoroutine(HttpManager.Instance.waitForNet());
		// nameless latches true if wxName is ever null on a polled frame, and that also ends the
		// wait, so the assertion below catches any moment without a name.
		string log = Session.Until(() => (nameless |= GameData.wxName == null) || GameData.wxName.StartsWith("微信用户"));
		Assert.False(nameless);
		Assert.Contains("native: WXLogin", log);
		Session.Until(() => GameData.sessionID != null);
		Assert.Equal(AppConst.ACCOUNT_TYPE_WX, GameData.accountType);
		// The stored refresh token is replaced by the one the service hands out, no longer the
		// revoked one.
		Assert.StartsWith("rt_wx", LocalData.getString(LocalData.WX_REFRESH_TOKEN));

		// The sign-in service refuses the stored QQ token, or cannot be reached for the WeChat
		// account: the game goes on as the guest.
		LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, 3);
		// An empty stored QQ token with an expiry still ahead is what the service refuses.
		LocalData.setString(LocalData.QQ_ACCESS_TOKEN, "");
		LocalData.setString(LocalData.QQ_EXP_DATE_TIME, Acct.In(3600));
		Restore();
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, 2);
		LocalData.setString(LocalData.WX_REFRESH_EXP_TIME, Acct.In(3600));
		// The listener is started only to get a free port and stopped at once, so nothing listens
		// there and WeChat requests sent through GAME_WEB_FORWARD cannot connect.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		string web = System.Environment.GetEnvironmentVariable("GAME_WEB_FORWARD");
		System.Environment.SetEnvironmentVariable("GAME_WEB_FORWARD", "127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
		closed.Stop();
		try
		{
			Restore();
		}
		finally
		{
			// Put back even on failure so later tests reach the service again.
			System.Environment.SetEnvironmentVariable("GAME_WEB_FORWARD", web);
		}
		Assert.Equal(AppConst.ACCOUNT_TYPE_GUEST, GameData.accountType);
		BackToTG(uid, token);
	}

	[Fact]
	public void NativeCallbacksReadTheirArguments()
	{
		Acct.Ready();
		string uid = GameData.tgUID, token = GameData.tgToken;
		// "none" marks both fields, to show whether the failed callbacks below touch them.
		GameData.qqOpenID = GameData.wxCode = "none";
		// A QQ result of 0 and a WeChat code starting with 1 are failures and change neither
		// field.
		Session.Do("native QQConnectLoginResult 0");
		Session.Do("native WXCode 1abc");
		Play.Frames(2);
		Assert.Equal(new[] { "none", "none" }, new[] { GameData.qqOpenID, GameData.wxCode });

		// Status 1, then open id, token and a lifetime of 100 seconds; the expiry is now plus 100,
		// so the check allows 90 to 100 for time passing.
		Acct.Login(() => Session.Do("native QQConnectLoginResult 1:qqparse,tokp,100"));
		Assert.Equal(new[] { "qqparse", "tokp", "qqparse" }, new[] { GameData.qqOpenID, GameData.qqAccessToken, LocalData.getString("5.1") });
		Assert.InRange(GameData.qqExpDataTime - TimeUtil.nowTimeFrom1970InSeconds(), 90, 100);
		Assert.Equal(AppConst.ACCOUNT_TYPE_QQ, GameData.accountType);

		// A leading 0 is success, and the rest of the argument becomes the code.
		Acct.Login(() => Session.Do("native WXCode 0codep"));
		Assert.Equal("codep", GameData.wxCode);
		Assert.Equal(AppConst.ACCOUNT_TYPE_WX, GameData.accountType);

		BackToTG(uid, token);
		Assert.Equal(new[] { uid, token }, new[] { GameData.tgUID, GameData.tgToken });
		Assert.Equal(AppConst.ACCOUNT_TYPE_TG, GameData.accountType);
	}
}

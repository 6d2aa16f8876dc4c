using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The game's own plumbing on the engine stand-in: message queue, socket framing, events, parsers.
public class CoreTests
{
	static GameObject NewNetworkManager()
	{
		GameObject go = null;
		Play.Scene(() => { go = new GameObject("NetworkManager"); go.AddComponent<NetworkManager>(); });
		return go;
	}

	/// <summary>A server socket on this machine that the game's address points at.</summary>
	static TcpListener Listen()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		AppConst.SocketAddress = "127.0.0.1";
		AppConst.SocketPort = ((IPEndPoint)listener.LocalEndpoint).Port;
		return listener;
	}

	[Fact]
	public void QueueHandsOutInOrderAndDropsUnknownOrEmptyMessages()
	{
		GameObject go = NewNetworkManager();
		List<string> got = new List<string>();
		NetworkManager.Instance.registerEvent(9001, m => got.Add("a" + m[0]));
		NetworkManager.Instance.registerEvent(9002, m => { got.Add("b" + m[0]); throw new InvalidOperationException("boom"); });

		NetworkManager.Instance.AddEvent(9001, new byte[] { 1 });
		NetworkManager.Instance.AddEvent(9002, new byte[] { 2 });
		NetworkManager.Instance.AddEvent(9999, new byte[] { 3 });
		NetworkManager.Instance.AddEvent(9001, new byte[] { 4 });
		NetworkManager.Instance.AddEvent(9001, null);
		NetworkManager.Instance.AddEvent(9001, new byte[] { 5 });
		string log = Play.Frames(1);
		// A throwing handler is logged and its message not retried; an unknown code stops the frame.
		Assert.Equal(new[] { "a1", "b2" }, got);
		Assert.Contains("无此消息号：9999", log);
		Play.Frames(1);
		Assert.Equal(new[] { "a1", "b2", "a4" }, got);
		Play.Frames(1);
		Assert.Equal(new[] { "a1", "b2", "a4", "a5" }, got);
		Object.Destroy(go);
		Play.Frames(1);
	}

	[Fact]
	public void SocketReassemblesFramesAndDropsTheLinkOnABadLength()
	{
		GameObject go = NewNetworkManager();
		List<string> got = new List<string>();
		NetworkManager.Instance.registerEvent(1234, m => got.Add("x" + BitConverter.ToString(m)));
		NetworkManager.Instance.registerEvent(1235, m => got.Add("y" + m.Length));
		NetworkManager.Instance.registerEvent(102, m => got.Add("lost"));
		TcpListener listener = Listen();
		// The first frame's connection check, which would reconnect a link still on its way.
		Play.Frames(1);
		NetworkManager.Instance.connet();
		Func<int, bool> wait = n => { for (int i = 0; i < 200 && got.Count < n; i++) { Thread.Sleep(10); Play.Frames(1); } return got.Count >= n; };
		using (TcpClient peer = listener.AcceptTcpClient())
		{
			NetworkStream s = peer.GetStream();
			// One frame split over three writes, then two frames in one write (the second with no body).
			s.Write(new byte[] { 0x00 }); s.Flush(); Thread.Sleep(50);
			s.Write(new byte[] { 0x05, 0x04, 0xD2 }); s.Flush(); Thread.Sleep(50);
			s.Write(new byte[] { 0xAA, 0xBB, 0xCC });
			Assert.True(wait(1));
			s.Write(new byte[] { 0x00, 0x03, 0x04, 0xD2, 0x01, 0x00, 0x02, 0x04, 0xD3 });
			Assert.True(wait(3));
			Assert.Equal(new[] { "xAA-BB-CC", "x01", "y0" }, got);
			s.Write(new byte[] { 0x00, 0x01, 0x04, 0xD2 });
			Assert.True(wait(4));
			Assert.Equal("lost", got[3]);
		}
		// A link that drops in the middle of a frame: the next link (within 10 s) starts afresh.
		Func<TcpClient> reconnected = () => { for (int i = 0; i < 400 && !listener.Pending(); i++) { Thread.Sleep(5); Play.Frames(1); } Assert.True(listener.Pending()); return listener.AcceptTcpClient(); };
		using (TcpClient peer = reconnected())
		{
			peer.GetStream().Write(new byte[] { 0x00, 0x05, 0x04 });
			Thread.Sleep(50);
		}
		using (TcpClient peer = reconnected())
		{
			peer.GetStream().Write(new byte[] { 0x00, 0x03, 0x04, 0xD2, 0x07 });
			Assert.True(wait(5));
			Assert.Contains("x07", got);
		}
		listener.Stop();
		Object.Destroy(go);
		Play.Frames(1);
	}

	[Fact]
	public void AReconnectKeepsItsNewLinkWhenTheOldReadEnds()
	{
		GameObject go = NewNetworkManager();
		List<int> got = new List<int>();
		NetworkManager.Instance.registerEvent(101, m => got.Add(101));
		NetworkManager.Instance.registerEvent(102, m => got.Add(102));
		TcpListener listener = Listen();
		SocketClient socket = new SocketClient();
		socket.OnRegister();
		socket.SendConnect();
		using (TcpClient first = listener.AcceptTcpClient())
		{
			for (int i = 0; i < 200 && !socket.Connected; i++) Thread.Sleep(10);
			// As on a resume: the link is dropped and made again while its read is still pending.
			socket.reconnect();
			using (TcpClient second = listener.AcceptTcpClient())
			{
				for (int i = 0; i < 50; i++) { Thread.Sleep(10); Play.Frames(1); }
				Assert.True(socket.Connected);
				Assert.DoesNotContain(102, got);
			}
		}
		socket.OnRemove();
		listener.Stop();
		Object.Destroy(go);
		Play.Frames(1);
	}

	[Fact]
	public void EventsFireOncePerListenerAndRemoveEveryCopy()
	{
		int a = 0, b = 0;
		UnityEngine.Events.UnityAction<Object> fa = o => a++;
		UnityEngine.Events.UnityAction<Object> fb = o => b++;
		GlobalEventDispatcher.addEventListener("test.e", fa);
		GlobalEventDispatcher.addEventListener("test.e", fa);
		GlobalEventDispatcher.addEventListener("test.e", o => GlobalEventDispatcher.addEventListener("test.e", fb));
		GlobalEventDispatcher.dispatchEvent("test.e");
		// Added twice fires twice; a listener added during the dispatch runs in it.
		Assert.Equal(2, a);
		Assert.Equal(1, b);
		GlobalEventDispatcher.removeEventListener("test.e", fa);
		GlobalEventDispatcher.dispatchEvent("test.e");
		Assert.Equal(2, a);
		GlobalEventDispatcher.dispatchEvent("other.e");
	}

	/// <summary>The rows AIData.parse has read.</summary>
	static List<AIData> AIs()
	{
		return (List<AIData>)typeof(AIData).GetField("s_allDatas", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
	}

	[Fact]
	public void ParsersReadTheShippedData()
	{
		string[] lines = TxtParser.readLines("a,b\r\n c;d \n");
		Assert.Equal(new[] { "a,b", "c;d", "" }, lines);
		Assert.Null(TxtParser.splitLine("x"));
		Assert.Equal(new[] { "c", "d" }, TxtParser.readArray(lines[1]));

		// Each AI group's slices cover [0,1), so picks in group 1 never fall back to another group;
		// decimals read the same on a device whose numbers have a decimal comma.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			AIs().Clear(); // as a new program has it
			AIData.parse(File.ReadAllText(Path.Combine(Play.Repo, "Assets/StreamingAssets/ai.txt")));
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
		PlayerPrefs.DeleteKey(LocalData.FIRST_PLAY);
		AIData.RandomGroup();
		for (int i = 0; i < 200; i++)
			Assert.Equal(1, AIData.getRandomAI().groupID);
		Assert.Equal(new[] { 0.5f, 0.25f, 0.25f }, AIs().Take(3).Select(a => a.chance));
		Assert.Equal(0.8f, AIs()[0].foodAddRate);
	}

	[Fact]
	public void SpriteSheetWithoutDataShowsEveryFrameInTurn()
	{
		SpriteSheetPlayer player = null;
		Sprite[] sprites = { new Sprite { name = "a" }, new Sprite { name = "b" }, new Sprite { name = "c" } };
		Play.Scene(() =>
		{
			GameObject go = new GameObject("Explode");
			go.AddComponent<SpriteRenderer>();
			player = go.AddComponent<SpriteSheetPlayer>();
			player.sprites = sprites;
			player.loop = true;
		});
		List<string> shown = new List<string>();
		for (int i = 0; i < 4; i++)
		{
			Assert.DoesNotContain("Exception", Play.Frames(1));
			shown.Add(player.GetComponent<SpriteRenderer>().sprite.name);
		}
		Assert.Equal(new[] { "b", "c", "a", "b" }, shown);
	}

	[Fact]
	public void SidsMapToStableTankIds()
	{
		GameData.sessionID = "me";
		int first = GameData.sidToTankID("sid-a");
		Assert.Equal(1, GameData.sidToTankID("me"));
		Assert.True(first >= 2);
		Assert.Equal(first + 1, GameData.sidToTankID("sid-b"));
		Assert.Equal(first, GameData.sidToTankID("sid-a"));
		Assert.Equal("sid-b", GameData.tankIDToSid(first + 1));
		Assert.Equal("me", GameData.tankIDToSid(1));
	}
}

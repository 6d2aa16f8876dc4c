using System;
using System.Collections.Generic;
using System.IO;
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
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		AppConst.SocketAddress = "127.0.0.1";
		AppConst.SocketPort = ((IPEndPoint)listener.LocalEndpoint).Port;
		// The first frame's connection check, which would reconnect a link still on its way.
		Play.Frames(1);
		NetworkManager.Instance.connet();
		using (TcpClient peer = listener.AcceptTcpClient())
		{
			NetworkStream s = peer.GetStream();
			Func<int, bool> wait = n => { for (int i = 0; i < 200 && got.Count < n; i++) { Thread.Sleep(10); Play.Frames(1); } return got.Count >= n; };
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

	[Fact]
	public void ParsersReadTheShippedData()
	{
		string[] lines = TxtParser.readLines("a,b\r\n c;d \n");
		Assert.Equal(new[] { "a,b", "c;d", "" }, lines);
		Assert.Null(TxtParser.splitLine("x"));
		Assert.Equal(new[] { "c", "d" }, TxtParser.readArray(lines[1]));

		// Each AI group's slices cover [0,1), so picks in group 1 never fall back to another group.
		AIData.parse(File.ReadAllText(Path.Combine(Play.Repo, "003_Spine/StreamingAssets/ai.txt")));
		PlayerPrefs.DeleteKey(LocalData.FIRST_PLAY);
		AIData.RandomGroup();
		for (int i = 0; i < 200; i++)
			Assert.Equal(1, AIData.getRandomAI().groupID);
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

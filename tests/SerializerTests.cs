/*
 * Sends the game's messages through its serializer and reads them back, the way GameNetControl
 * calls it. Two tests check that field values and list order survive a round trip. The third
 * checks the exact bytes written for optional and required strings.
 */
using System.Collections.Generic;
using System.IO;
using com.belrario.tank.protobuf;
using Xunit;

// The game's messages through its precompiled serializer, called as GameNetControl calls it.
public class SerializerTests
{
	static byte[] Write(object msg)
	{
		using (MemoryStream ms = new MemoryStream())
		{
			new PBMessageSerializer().Serialize(ms, msg);
			return ms.ToArray();
		}
	}

	static T Read<T>(byte[] data)
	{
		// Read passes null as the second argument and the target type as the third, as the game's
		// receive path does.
		using (MemoryStream ms = new MemoryStream(data, 0, data.Length))
		{
			return (T)new PBMessageSerializer().Deserialize(ms, null, typeof(T));
		}
	}

	[Fact]
	public void LoginRequestAndReplyRoundTrip()
	{
		CloginProto req = Read<CloginProto>(Write(new CloginProto { did = "dev1", pid = "guest_android", openId = "", token = "", figureUrl = "" }));
		Assert.Equal("dev1", req.did);
		Assert.Equal("guest_android", req.pid);
		// nickName is never set, and it reads back as an empty string, not null.
		Assert.Equal("", req.nickName);

		SloginProto reply = new SloginProto {
			sid = "s1", maxWeight = 120, maxKill = 3, userName = "guest", uName = "tank", chTime = 86400000L,
			wRank = "5", hRank = "-1", skin = 10001, money = 300, inherit = 1, sex = "1", location = "1",
			bestN = "best", bestW = 999, signInData = new SignInMsgDataProto { todayIsSign = true, monthSignDays = 4 },
			isCreateTime = 1, picUrl = "http://x/1.png" };
		// The long chTime and the nested signInData must come through the round trip unchanged.
		SloginProto back = Read<SloginProto>(Write(reply));
		Assert.Equal("s1", back.sid);
		Assert.Equal(86400000L, back.chTime);
		Assert.Equal(10001, back.skin);
		Assert.Equal(999, back.bestW);
		Assert.True(back.signInData.todayIsSign);
		Assert.Equal(4, back.signInData.monthSignDays);
		Assert.Equal(1, back.isCreateTime);
		Assert.Equal("http://x/1.png", back.picUrl);
	}

	[Fact]
	public void RankReplyKeepsBothListsInOrder()
	{
		SViewRankProto msg = new SViewRankProto { myWRank = 2, myHRank = -1, myMaxWeight = 50, myMaxKill = 4, myGlobalWRankRate = "10", myGlobalHRankRate = "0" };
		msg.wRank.Add(new RankDataProto { userName = "a", uin = "1", picUrl = "", rank = 1, rankData = 90 });
		msg.wRank.Add(new RankDataProto { userName = "b", uin = "2", picUrl = "", rank = 2, rankData = 50 });
		msg.hRank.Add(new RankDataProto { userName = "c", uin = "3", picUrl = "", rank = 1, rankData = 7 });

		SViewRankProto back = Read<SViewRankProto>(Write(msg));
		Assert.Equal(-1, back.myHRank);
		// Repeated fields keep the order they were added in.
		Assert.Equal(new List<string> { "a", "b" }, back.wRank.ConvertAll(r => r.userName));
		Assert.Equal(50, back.wRank[1].rankData);
		Assert.Single(back.hRank);
		Assert.Equal(7, back.hRank[0].rankData);
	}

	[Fact]
	public void EmptyOptionalStringIsNotSentButRequiredOneIs()
	{
		// sid is optional: an empty one is left out; userName is required: sent even when empty.
		byte[] data = Write(new CChNameProto { sid = "", userName = "" });
		// An empty optional sid writes nothing; the required userName writes its key, 0x12 (field
		// 2 << 3 | wire type 2), then length 0.
		Assert.Equal(new byte[] { 0x12, 0x00 }, data);
		// A non-empty sid comes first as key 0x0A (field 1 << 3 | 2), length 1, then the byte 's'.
		Assert.Equal(new byte[] { 0x0A, 0x01, (byte)'s', 0x12, 0x00 }, Write(new CChNameProto { sid = "s", userName = "" }));
	}
}

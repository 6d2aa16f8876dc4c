/*
 * Process-wide game state kept in static fields: per-platform account and login details, settings,
 * money, daily bests and the local session. PLAYER_NAME and ACCOUNT_TYPE_NAME derive display
 * strings from accountType, and sidToTankID with tankIDToSid keep a two-way mapping between server
 * session IDs and local tank IDs.
 */
using System;
using System.Collections.Generic;

public class GameData
{
	//基本游戏数据
	public static int myBestWeight;

	/// <summary>
	/// Tank ID reserved for the local player; other session IDs are numbered from 2 by sidToTankID.
	/// </summary>
	public static int TANK_ID_PLAYER = 1;

	public static int FoodType_Normal = (int)FoodType.WeightAdd;
	public static int FoodType_TankPiece = (int)FoodType.SpeedUp;

	/// <summary>
	/// Indexes into a bullet skin's effect prefabs.
	/// </summary>
	public static int TypeEffect_Fire = 0;
	public static int TypeEffect_Explode = 1;

	public static int playMode_Normal = AppConst.MODE_SOLO;
	public static int playMode_Two = AppConst.MODE_ONLINE;

	public static int m_ticks;
	public static string sessionID = string.Empty;
	public static int playerSkinId = 1;

	public static string headUrl = string.Empty;
	public static bool paused = false;



	public static bool MusicPlay = true;
	public static bool SoundPlay = true;
	public static bool AUTO_FIRE = false;

	public static int playMode = AppConst.MODE_SOLO;
	public static int accountType = AppConst.ACCOUNT_TYPE_GUEST;



	/// <summary>
	/// 允许被复活抢夺碎片
	/// </summary>
	public static float DIE_PIECE_DROP;
	/// <summary>
	/// 允许被攻击抢夺碎片
	/// </summary>
	public static float HURT_PIECE_DROP;

	//货币
	public static int money;

	public static string ShareUrl;
	public static string ShareId;

	//QQ信息
	public static string qqName;
	public static string qqFigureUrl;
	public static string qqFigureUrl_100x100;
	public static string qqOpenID;
	public static string qqAccessToken;
	public static double qqExpDataTime;

	//WX信息
	public static string wxCode;
	public static string wxAccessToken;
	public static string wxRefreshToken;
	public static string wxOpenid;
	public static string wxName;
	public static double wxExpDateTime;
	public static double wxRefreshExpDateTime;
	public static string wxFigureUrl;

	//登陆信息
	public static string PLAYER_NAME {
		// A non-empty nickName wins over every account name; otherwise the name for accountType is
		// returned, with a fixed placeholder for unknown types.
		get {
			if (nickName != null && nickName != string.Empty) {
				return nickName;
			}
			if (accountType == AppConst.ACCOUNT_TYPE_GUEST) {
				return guestName;
			} else if (accountType == AppConst.ACCOUNT_TYPE_QQ) {
				return qqName;
			}
			else if (accountType == AppConst.ACCOUNT_TYPE_WX) {
				return wxName;
			}
			else if (accountType == AppConst.ACCOUNT_TYPE_TG) {
				return tgName;
			}	
			return "undefind platfrom";
		}
	}

	public static string ACCOUNT_TYPE_NAME {
		get {	
			if (accountType == AppConst.ACCOUNT_TYPE_GUEST) {
				return "guest";
			} else if (accountType == AppConst.ACCOUNT_TYPE_QQ) {
				return "qq";
			}else if (accountType == AppConst.ACCOUNT_TYPE_WX) {
				return "wx";
			}else if (accountType == AppConst.ACCOUNT_TYPE_TG) {
				return "tg";
			}
			return string.Empty;
		}
	}

	public static string guestName = "游客1";
	public static string nickName;
	public static string userSex = "1";
	public static string userCity = "1";



	public static int playerLevel;
	public static int playerExp;

	public static string tgUID;
	public static string tgName;
	public static string tgToken;

	#region 映射
	/// <summary>
	/// Index i holds the session ID of tank i + 2; entries are only added here, never removed, so a
	/// tank's number stays stable.
	/// </summary>
	private static List<string> sidList = new List<string>();
	/// <summary>
	/// Example: the first unseen foreign ID lands at index 0 and becomes tank 2, the next becomes
	/// tank 3; asking again for either returns the same number.
	/// </summary>
	public static int sidToTankID (string sid)
	{
		if (sid == sessionID)
			return TANK_ID_PLAYER;
		int index = sidList.IndexOf(sid);
		if (index == -1)
		{
			sidList.Add(sid);
			index = sidList.Count - 1;
		}
		return index + 2;
	}

	/// <summary>
	/// Reverse of sidToTankID; any ID other than the player's that is below 2 or was never handed
	/// out throws from the list index.
	/// </summary>
	public static string tankIDToSid(int tankID)
	{
		if (tankID == TANK_ID_PLAYER)
			return sessionID;
		return sidList[tankID - 2];
	}
	#endregion

	public static string dailyBestName = null;
	public static int dailyBestWeight = 0;
}

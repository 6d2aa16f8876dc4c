/*
 * Central tuning and configuration values: fixed constants for sizes, timings, control modes,
 * account types, sound file names and AI move decisions, plus static fields that can change at
 * runtime such as map size, round time, server connection values and the random player-name pool.
 * initPlayerRandomNames fills that pool from one comma-separated string.
 */
using UnityEngine;

public class AppConst
{
	/// <summary>
	/// GameManager.Awake passes this to Application.targetFrameRate.
	/// </summary>
	public const int GameFrameRate = 30;

	public const int TANK_COUNT = 25;	//最大坦克个数
	public const float BASE_FOOD_WEIGHT = 1f;
	public const float FOOD_MOVE_SPEED = 6;	//奖品移动速度

	/// <summary>
	/// Distinct codes for what drives a tank: local input, AI or server.
	/// </summary>
	public const int CONTROL_BY_PLAYER_INPUT = 1;
	public const int CONTROL_BY_AI = 2;
	public const int CONTROL_BY_SERVER = 3;

	public const float INVINCIBLE_TIME = 1.5f;
	public const float BASE_TANK_WEIGHT = 5;	//坦克的初始重量
	public const float BASE_TANK_SIZE = 2;	//坦克的初始大小
	public const float FIRE_CD = 1f;	//发射最小间隔
	public const float TIME_TANK_DROP_FOOD = 1f;	//坦克掉落奖品的间隔
	public const float BULLET_MAX_MOVE_DIS_RATE = 5f;	//奖品最大射程（坦克直径的倍数）
	public const float BULET_BASE_SIZE_SCALE = 0.5f;	//子弹基础大小（坦克大小的倍数）

	public const float FOOD_BURST_SPEED = 20f;

	public const float BASE_PIECE_RADIUS = 0.38f;	//碎片原始大小(碎片半径)
	public const float BASE_FOOD_RADIUS = 0.2f;	//奖品半径
	public const float FOOD_TO_PIECE = 1.9f;	//奖品转碎片倍率
	public const float BASE_TANK_RADIUS = 0.4f;	//坦克半径
	public const float BASE_BULLET_RADIUS = 0.3f;	//子弹半径

	public const float REVIVE_TIME = 5f;
	public const float ORTHOGRAPHIC_SIZE_MIN = 9.7f;
	public const float ORTHOGRAPHIC_SIZE_MAX = 22;
	

	public const float SPEED_UP = 1.5f;
	public const string TANK_ANIM_MOVE = "yidong";
	public const string TANK_ANIM_FIRE = "gongji";

	/// <summary>
	/// From here on the fields are static but not const, so other code can reassign them while the
	/// game runs.
	/// </summary>
	public static bool isDebug = false;
	public static string Versions = string.Empty;
	public static int MAP_WIDTH = 150;	//地图宽度
	public static int MAP_HEIGHT = 150; //地图高度
	/// <summary>
	/// Computed once when the class is first used: 150 * 150 * 0.05 = 1125. Changing the map size
	/// later does not update it.
	/// </summary>
	public static int FOOD_COUNT = (int)(MAP_HEIGHT * MAP_HEIGHT * 0.05f);	//奖品个数
	public static float ROUND_TIME = 300f;	//游戏时间
	public static int MinutePassed = 0;

	/// <summary>
	/// Five entries; the default 300-second ROUND_TIME spans five minutes.
	/// </summary>
	public static float[] FOOD_WEIGHT_BY_MINUTE = {1f, 2f, 2f, 3f, 3f};

	public const int ACCOUNT_TYPE_GUEST = 1;
	public const int ACCOUNT_TYPE_WX = 2;
	public const int ACCOUNT_TYPE_QQ = 3;
	public const int ACCOUNT_TYPE_TG = 4;

	public const int MODE_SOLO = 1;	//单机
	public const int MODE_ONLINE = 2;	//联机



	//platforms
	public const string PLATFORM_NAME = "android";
	public const string WX_APP_ID = "YOUR_WX_APP_ID";
	public const string QQ_APP_ID = "YOUR_QQ_APP_ID";
	public const string SHARE_IMAGE_URL = "http://cdn.example/game/web/tank/icon_no_shadow.png";
	public const string ANNOUNCE_BOARD_URL = "http://board.example/gonggao?pid=";
	public const int SPECIAL_SKIN_ID = 9999;

	//sounds
	public const string MUSIC_LOGIN_IN_BACKGROUND = "login.mp3";
	public const string MUSIC_GAME_BACKGROUND = "game.mp3";
	/// <summary>
	/// Holds background music and effect file names together in one array.
	/// </summary>
	public static string[] soundNames = new string[]{AppConst.MUSIC_LOGIN_IN_BACKGROUND, AppConst.MUSIC_GAME_BACKGROUND, "fire1.mp3", "fire2.mp3", "gem2.mp3", "killedCrash.mp3", "crash.mp3", "killedHit.mp3", "hit.mp3", "lose.mp3", "win1.mp3", "bulletDie.mp3", "clickRevive.mp3", "win2.mp3", "game1.mp3", "game2.mp3", "click.mp3"};
	public const string MUSIC_GAME_BACKGROUND1 = "game1.mp3";
	public const string MUSIC_GAME_BACKGROUND2 = "game2.mp3";
	/// <summary>
	/// Candidate tracks for in-game background music, built from the constants above.
	/// </summary>
	public static string[] gameMusicNames = new string[]{AppConst.MUSIC_GAME_BACKGROUND, AppConst.MUSIC_GAME_BACKGROUND1, AppConst.MUSIC_GAME_BACKGROUND2};

	public const string SOUND_FIRE_01 = "fire1.mp3";
	public const string SOUND_FIRE_02 = "fire2.mp3";
	public const string SOUND_GEM_02 = "gem2.mp3";
	public const string MUSIC_SPEED_UP = "speedUp.wav";
	public const string SOUND_KILLED_CRASH = "killedCrash.mp3";
	public const string SOUND_CRASH = "crash.mp3";
	public const string SOUND_KILLED_HIT = "killedHit.mp3";
	public const string SOUND_HIT = "hit.mp3";
	public const string SOUND_LOSE = "lose.mp3";
	public const string MUSIC_WIN1= "win1.mp3";
	public const string MUSIC_WIN2 = "win2.mp3";
	public const string SOUND_BOBM = "bulletDie.mp3";
	public const string SOUND_CLICK_REVIVE = "clickRevive.mp3";
	public const string SOUND_CLICK = "click.mp3";

	//decision of move
	public const int DECISION_DODGE_BULLET = 1;//躲避子弹
	public const int DECISION_COLLECT_PIECE = 2;//收集碎片
	public const int DECISION_DODGE_TANK = 3;//躲避坦克
	/// <summary>
	/// Move decision codes run from 1 to 5, each distinct.
	/// </summary>
	public const int DECISION_ATTACK_TANK = 4;
	public const int DECISION_RANDOM_MOVE = 5;

	public const string TEXT_NET_ERROR = "网络连接异常，请检查网络";

	public static string SessionID = string.Empty;
    public static string LOGIN_URL = string.Empty;
    public static string SocketAddress = "192.168.1.12";
    public static int SocketPort = 8001;
	public static string[] RandomPlayerNames;

    /// <summary>
    /// Splits on commas only, so spaces around a name stay part of it; each call replaces the
    /// previous pool.
    /// </summary>
    public static void initPlayerRandomNames(string content)
    {
        RandomPlayerNames = content.Split(',');
    }

}

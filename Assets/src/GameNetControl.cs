/*
 * Handles connection events and account messages. It records a successful connect, builds the
 * login request from the stored account type, and on the login reply fills GameData with the
 * session id and profile. FightNetControl's requests carry that session id. initRegesters binds
 * the three connection codes and the login and level codes on NetworkManager. Level and experience
 * updates overwrite GameData whenever they arrive.
 */
using System.IO;
using ProtoBuf.Meta;
using UnityEngine;

public class GameNetControl {

    //Client Notify
    public const int Connect = 101;
    public const int Exception = 102;
    public const int Disconnect = 103;

    // Client to Server
    private const short LOGIN = 1000;
    private const int LEVEL_EXP = 1021;

    /// <summary>
    /// Set to true by a non-null login reply and not reset anywhere in this class.
    /// </summary>
    public static bool loginSucceed;

    /// <summary>
    /// Sent unchanged as the did field of every login request.
    /// </summary>
    public static string DeviceID;
    /// <summary>
    /// Set to true by OnConnectCallBack and not cleared in this class.
    /// </summary>
    public static bool netSucceed = false;

    public static void initRegesters() {
        NetworkManager.Instance.registerEvent(Connect, OnConnectCallBack);
        NetworkManager.Instance.registerEvent(Exception, OnExceptionCallBack);
        NetworkManager.Instance.registerEvent(Disconnect, OnDisconnectCallBack);

        NetworkManager.Instance.registerEvent(LOGIN, OnLoginServer);
        NetworkManager.Instance.registerEvent(LEVEL_EXP, OnLevelExpChange);
    }

    private static void OnConnectCallBack(byte[] msg) {
        netSucceed = true;
    }

    private static void OnExceptionCallBack(byte[] msg) {
    }

    private static void OnDisconnectCallBack(byte[] msg) {
    }

    private static void OnLevelExpChange(byte[] msg) {
        com.belrario.tank.protobuf.SSynLevleExpDataProto levelExpInfo = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            levelExpInfo = (com.belrario.tank.protobuf.SSynLevleExpDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SSynLevleExpDataProto));
        }
        GameData.playerLevel = levelExpInfo.level;
        GameData.playerExp = levelExpInfo.nowExp;
    }

    /// <summary>
    /// Chooses pid and credentials by GameData.accountType, and a guest sends empty strings for
    /// every credential. An account type outside the four branches sends only did, leaving the
    /// other fields at their defaults.
    /// </summary>
    public static void loginServer() {

        com.belrario.tank.protobuf.CloginProto msg = new com.belrario.tank.protobuf.CloginProto();

        msg.did = DeviceID;
        if (GameData.accountType == AppConst.ACCOUNT_TYPE_GUEST) {
            msg.pid = "guest_android";
            msg.openId = string.Empty;
            msg.token = string.Empty;
            msg.nickName = string.Empty;
            msg.figureUrl = string.Empty;
        } else if (GameData.accountType == AppConst.ACCOUNT_TYPE_QQ) {
            msg.pid = "qq_android";
            msg.openId = GameData.qqOpenID;
            msg.token = GameData.qqAccessToken;
            msg.nickName = GameData.qqName;
            msg.figureUrl = GameData.qqFigureUrl;
        } else if (GameData.accountType == AppConst.ACCOUNT_TYPE_WX) {
            msg.pid = "wx_android";
            msg.openId = GameData.wxOpenid;
            msg.token = GameData.wxAccessToken;
            msg.nickName = GameData.wxName;
            msg.figureUrl = GameData.wxFigureUrl;
        } else if (GameData.accountType == AppConst.ACCOUNT_TYPE_TG)
        {
            msg.pid = "tg_android";
            msg.openId = GameData.tgUID;
            msg.token = GameData.tgToken;
            msg.nickName = GameData.tgName;
            msg.figureUrl = string.Empty;
        }

        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(LOGIN, stream.ToArray());
        }
    }

    /// <summary>
    /// Copies the login reply's profile, session id, money and daily best into GameData. Nothing
    /// happens if deserialization yields null.
    /// </summary>
    private static void OnLoginServer(byte[] msg) {
        com.belrario.tank.protobuf.SloginProto userStateInfo = new com.belrario.tank.protobuf.SloginProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            userStateInfo = (com.belrario.tank.protobuf.SloginProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SloginProto));
        }
        if (userStateInfo != null) {
            loginSucceed = true;
            GameData.myBestWeight = userStateInfo.maxWeight;
            GameData.sessionID = userStateInfo.sid;
            GameData.money = userStateInfo.money;
            GameData.dailyBestName = userStateInfo.bestN;
            GameData.dailyBestWeight = userStateInfo.bestW;
            GameData.nickName = userStateInfo.uName;
            GameData.userSex = userStateInfo.sex;
            GameData.userCity = userStateInfo.location;
            GameData.headUrl = userStateInfo.picUrl;
            // Only an exact empty string triggers the bundled skin image fallback; a null picUrl
            // is kept as it is.
            if (GameData.headUrl == string.Empty) {
                GameData.headUrl = PathUtils.StreamingAssetsPath + "skin/tanke_pifu_tanke1.png";
            }
			// Guest and TG accounts take their name from userName. The TG branch also fills
			// TGAnalyze's role data and sends the create-role event only when isCreateTime is 1.
			if (GameData.accountType == AppConst.ACCOUNT_TYPE_GUEST) {
				GameData.guestName = userStateInfo.userName;
				AccountManager.getAccountInfoSuccess (AppConst.ACCOUNT_TYPE_GUEST, userStateInfo.userName, null);
			} else if (GameData.accountType == AppConst.ACCOUNT_TYPE_TG) {
                GameData.tgName = userStateInfo.userName;
				AccountManager.getAccountInfoSuccess (AppConst.ACCOUNT_TYPE_TG, GameData.PLAYER_NAME, string.Empty);
                TGAnalyze.roleName = GameData.PLAYER_NAME;
                TGAnalyze.roleID = GameData.tgUID;
                TGAnalyze.roleCreateTime = userStateInfo.createTime;
                if (userStateInfo.isCreateTime == 1)
                {
                    TGAnalyze.sendAnalyze(ExternalInterface.TG_ANALYZE_CREATE_ROLE);
                }                
			} 
            // A skin of 0 becomes 1, and any other value, negatives included, is kept unchanged.
            if (userStateInfo.skin == 0) {
                GameData.playerSkinId = 1;
            } else {
                GameData.playerSkinId = userStateInfo.skin;
            }
            // The extend panel opens with argument 1 only when inherit is 1 and
            // GameManager.Instance is not null.
            if (userStateInfo.inherit == 1 && GameManager.Instance != null) {
                GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelExtend,1);
            }
            // Sign-in state is stored even when the start panel is closed. The red dot and the
            // sign panel are touched only while PanelStart is active and enabled, and the sign
            // panel opens only if today is not signed yet.
            if (userStateInfo.signInData != null) {
                PanelSign.signDays = userStateInfo.signInData.monthSignDays;
                PanelSign.isSigned = userStateInfo.signInData.todayIsSign;

                // 自动打开签到面板...
                PanelStart panelStart = null;
                if (GameManager.Instance !=null)
                {
                    panelStart = GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart);
                }
                if (panelStart !=null && panelStart.isActiveAndEnabled)
                {
                    panelStart.UpdateSignRedPoint(!PanelSign.isSigned);
                    if(!PanelSign.isSigned)
                        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelSign,0);
                }
            }
        }
    }
}
